/*
 * Forwards the session, remote proxy and tree root to CRootedObject without adding state, so the
 * object also counts as threaded.
 */
using RemoteClient.CachedObjectTree;
using RemoteObjects.ObjectTree;

namespace RemoteClient.CachedObjectTree
{

  public abstract class CThreadedObject<T>
    : CRootedObject<T>
    , IThreadedObject
    where T : IThreadedObject
  {
    internal CThreadedObject(ClientUserSession cus, 
                             T remote, 
                             CObjectTreeRoot root)
      : base(cus, remote, root)
    {}
   
  }

} // namespace RemoteClient.CachedObjectTree
