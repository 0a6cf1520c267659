/*
 * Callback type for EditorNodeCollection.Added, given the node just inserted.
 */
namespace EditorTreeView
{
    public delegate void NodeAdded(EditorNode node);
}
