/*
 * Forwards the session, remote proxy and tree root to CBaseRecObjectThreaded without adding state,
 * so the cached object also counts as a tree object.
 */
using RemoteClient.CachedObjectTree;
using RemoteObjects.ObjectTree;

namespace RemoteClient.CachedObjectTree
{

  public abstract class CBaseTreeObject<T>
    : CBaseRecObjectThreaded<T>
    , IBaseTreeObject
    where T : IBaseTreeObject
  {
    internal CBaseTreeObject(ClientUserSession cus, 
                             T remote, 
                             CObjectTreeRoot root)
      : base(cus, remote, root)
    {}
    
  }

} // namespace RemoteClient.CachedObjectTree
