/*
 * Adds the qualified name to the cached display text; Refresh reads both from one
 * GetAllValueObjects call.
 */
using System.Collections.Generic;

using RemoteObjects.ObjectTree;

namespace RemoteClient.CachedObjectTree {

  /// <summary>
  /// Summary description for CSuperBaseObj.
  /// </summary>
  public abstract class CSuperBaseObj<T>
    : CObjectOfInterest<T>
    , ISuperBaseObj
    where T : ISuperBaseObj
  {
    internal CSuperBaseObj(ClientUserSession cus,
                           T remote,
                           RemoteObjects.Connection.ModelDB_DTO modelDb_DTO)
      : base(cus, remote, modelDb_DTO)
    {}

    /// <summary>
    /// Internal rather than private, so code in the same assembly can reach the cache directly; the
    /// protected setter lets Refresh overrides in subclasses fill it.
    /// </summary>
    internal SynchronizedCachedValueObject<string> _qualified_name = new SynchronizedCachedValueObject<string>();
    public string QualifiedName
    {
      get { return _qualified_name.Value; }
      protected set { _qualified_name.Value = value; }
    }
    internal override void Refresh(bool all)
    {
      IDictionary<string, object> val_obs = ((ICacheable)Remote).GetAllValueObjects();
      
      SetToString((string) val_obs["ToString"]);
      _qualified_name.Value = (string) val_obs["QualifiedName"];
    }
  }

}
