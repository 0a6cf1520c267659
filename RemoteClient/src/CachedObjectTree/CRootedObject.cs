/*
 * Ties a deletable cached object to its object tree root, taking the model database data from the
 * root and exposing the root as IObjectTreeRoot.
 */
using RemoteClient.CachedObjectTree;
using RemoteObjects;
using RemoteObjects.Connection;
using RemoteObjects.ObjectTree;

namespace RemoteClient.CachedObjectTree
{

  public abstract class CRootedObject<T>
    : CDeletableObject<T>
    , IRootedObject
    where T : IRootedObject
  {
    private CObjectTreeRoot _root;
    internal CRootedObject(ClientUserSession cus, 
                           T remote,
                           CObjectTreeRoot root)
      : base(cus, remote, root.ModelDb)
    {
      _root = root;
    }

    public IObjectTreeRoot IObjectTreeRoot
    { get { return _root; } }

  }

} // namespace RemoteClient.CachedObjectTree
