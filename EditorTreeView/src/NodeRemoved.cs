/*
 * Callback type for EditorNodeCollection.Removed, given the node just taken out.
 */
namespace EditorTreeView
{
    public delegate void NodeRemoved(EditorNode node);
}
