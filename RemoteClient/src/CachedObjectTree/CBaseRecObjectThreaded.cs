using RemoteClient.CachedObjectTree;
using RemoteObjects.ObjectTree;

namespace RemoteClient.CachedObjectTree
{

  public abstract partial class CBaseRecObjectThreaded<T>
    : CThreadedObject<T>
    , IBaseRecObjectThreaded
    , IFlushable
    where T : IBaseRecObjectThreaded
  {
    /// <summary>
    /// Declares IFlushable; its members are in CBaseRecObjectThreaded.Flushable.cs.
    /// </summary>
    internal CBaseRecObjectThreaded(ClientUserSession cus, 
                                    T remote, 
                                    CObjectTreeRoot root)
      : base(cus, remote, root)
    {}


  }

} // namespace RemoteClient.CachedObjectTree
