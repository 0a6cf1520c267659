/*
 * Caches a remote object's deleted flag next to its display text and qualified name, reading all
 * three from one GetAllValueObjects snapshot.
 */
using System.Collections.Generic;

using RemoteObjects.ObjectTree;

namespace RemoteClient.CachedObjectTree
{

  public abstract class CDeletableObject<T>
    : CSuperBaseObj<T>
    , IDeletableObject
    where T : IDeletableObject
  {
    internal CDeletableObject(ClientUserSession cus, 
                              T remote, 
                              RemoteObjects.Connection.ModelDB_DTO modelDb_DTO)
      : base(cus, remote, modelDb_DTO)
    {}

    private SynchronizedCachedValueObject<bool> _deleted = new SynchronizedCachedValueObject<bool>();
    public bool Deleted
    {
      get { return _deleted.Value; }
      protected set { _deleted.Value = value; }
    }
    /// <summary>
    /// Does not call base.Refresh; it repeats the ToString and QualifiedName reads itself, so one
    /// remote call fills all three caches. The all flag is not used here.
    /// </summary>
    internal override void Refresh(bool all)
    {
      IDictionary<string, object> val_obs = ((ICacheable)Remote).GetAllValueObjects();

      SetToString((string)val_obs["ToString"]);
      QualifiedName = (string)val_obs["QualifiedName"];
      _deleted.Value = (bool)val_obs["Deleted"];
    }
  }

} // namespace RemoteClient.CachedObjectTree
