/*
 * Base of the cached client-side proxies: it wraps a remote object, copies its values into
 * synchronized caches and keeps them current through remote change callbacks. The constructor
 * fills the cache with Refresh(false), then registers with the session as observer of the remote
 * object, and the finalizer unregisters. On a remote change, NotifyOnChange reloads with
 * Refresh(true) and passes the change on to local observers. Static helpers look up cached
 * children by key, ID, name or list position.
 */
using System.Collections;
using System.Collections.Generic;

using RemoteObjects;
using RemoteObjects.Connection;
using RemoteObjects.ObjectTree;

namespace RemoteClient.CachedObjectTree
{

  public abstract partial class CObjectOfInterest<T>
    :  IObjectOfInterest
    , IObjectOfInterest_BusinessLogic
    , IObjectOfInterest_Data
    , IRemoteObserver
    , ICached
    where T : RemoteObjects.ObjectTree.IObjectOfInterest
  {
    /// <summary>
    /// Local observers, kept free of duplicates and notified after each remote change.
    /// </summary>
    private List<IRemoteObserver> _observers;
    internal CObjectOfInterest(ClientUserSession cus, 
                               T remote,
                               ModelDB_DTO modelDb_DTO)
    {
      _cus = cus;
      _remote = remote;
      _observers = new List<IRemoteObserver>();
      _modelDb_DTO = modelDb_DTO;

      // Refresh is virtual and runs here before any derived constructor body, so overrides may
      // rely only on fields set by initializers or by this constructor.
      Refresh(false);

      // register at remote observer until destructed
      // i.e. stay an observer all the time!
      Cus.RegisterObserver(this, _remote);
    }

    ~CObjectOfInterest()
    {
      // unregister observer; on the finalizer thread the remote proxy may refuse the call, and an
      // exception thrown here would end the program
      try { Cus.UnregisterObserver(this, _remote); } catch (System.Exception) { }
    }

    public RemoteObjects.ObjectTree.IObjectOfInterest RemoteObject
    { get { return _remote; } }
    internal T Remote
    { get { return _remote; } }
    internal ClientUserSession Cus
    { get { return _cus; } }
    
    private ClientUserSession _cus;
    private T _remote;
    
    private SynchronizedCachedValueObject<string> _to_string = new SynchronizedCachedValueObject<string>();
    public override string ToString()
    { return _to_string.Value; }
    protected void SetToString(string toString)
    {
      _to_string.Value = toString;
    }

    private ModelDB_DTO _modelDb_DTO;
    internal ModelDB_DTO ModelDb
    { get { return _modelDb_DTO; } }

    /// <summary>
    /// The base version reads only the ToString entry; the all flag lets overrides also reload
    /// child collections.
    /// </summary>
    internal virtual void Refresh(bool all)
    {
      IDictionary<string, object> val_obs = ((ICacheable)Remote).GetAllValueObjects();

      _to_string.Value = (string)val_obs["ToString"];
    }

    /// <summary>
    /// The cache is reloaded before observers are told, so they read the new values.
    /// </summary>
    public virtual void NotifyOnChange(IObjectOfInterest ooi)
    {
      Refresh(true);
      NotifyObservers();
    }

    public virtual void NotifyOnDestruct(IObjectOfInterest ooi)
    {}

    public void NotifyObservers()
    {
      // Iterates over a copy so an observer may register or unregister during its callback without
      // breaking the enumeration.
      List<IRemoteObserver> obs = new List<IRemoteObserver>(_observers);
      foreach (IRemoteObserver o in obs)
      {
        o.NotifyOnChange(this);
      }
    }

    /// <summary>
    /// A second registration is ignored, so each observer gets one call per change.
    /// </summary>
    public void RegisterObserver(IRemoteObserver observer)
    {
      if (_observers.Contains(observer))
        return;
      _observers.Add(observer);
    }
    public void UnregisterObserver(IRemoteObserver observer)
    {
      if (! _observers.Contains(observer))
        return;
      _observers.Remove(observer);
    }

    /// <summary>
    /// An absent key yields default(TT), null for reference types, instead of an exception.
    /// </summary>
    internal static TT FindObj<TT>(Dictionary<int, TT> dict, int key)
    {
      TT value = default(TT);
      if (! dict.TryGetValue(key, out value))
        return default(TT);
      else
        return value;
    }

    /// <summary>
    /// Linear scan that consumes the enumerator and returns the first element whose IInducible ID
    /// matches, else default(TT); the non-generic overload casts the match to TT.
    /// </summary>
    internal static TT FindObjByID<TT>(IEnumerator<TT> iter, int id)
    {
      while (iter.MoveNext())
      {
        if ((iter.Current as IInducible).ID == id)
          return iter.Current;
      }
      return default(TT);
    }
    internal static TT FindObjByID<TT>(IEnumerator iter, int id)
    {
      while (iter.MoveNext())//若可以取下一个值即为真 C#1.1
      {
        if ((iter.Current as IInducible).ID == id)
          return (TT) iter.Current;
      }
      return default(TT);
    }
    /// <summary>
    /// Case-sensitive match on the INameable name; the first hit wins, default(TT) if none.
    /// </summary>
    internal static TT FindObjByName<TT>(IEnumerator<TT> iter, string name)
    {
      while (iter.MoveNext())
      {
        if ((iter.Current as INameable).Name.Equals(name))
          return iter.Current;
      }
      return default(TT);
    }
    internal static TT FindObjByName<TT>(IEnumerator iter, string name)
    {
      while (iter.MoveNext())//若可以取下一个值即为真
      {
        if ((iter.Current as INameable).Name.Equals(name))
          return (TT) iter.Current;
      }
      return default(TT);
    }

    internal static bool IsFirstInList<TT>(SortedList<int, TT> list, TT obj)
      where TT : ISortable
    {
      int idx = GetIndexInList(list, obj);
      return (idx == 0);
    }

    /// <summary>
    /// The idx &gt;= 0 guard keeps a negative index from counting as last, even for an empty list
    /// where Count - 1 is -1.
    /// </summary>
    internal static bool IsLastInList<TT>(SortedList<int, TT> list, TT obj)
      where TT : ISortable
    {
      int idx = GetIndexInList(list, obj);
      return (idx >= 0 && idx == list.Count - 1);
    }

  }

} // namespace RemoteClient.CachedObjectTree
