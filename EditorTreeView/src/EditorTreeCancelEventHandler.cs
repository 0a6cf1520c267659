/*
 * Handler signature for cancellable tree events such as BeforeSelect and BeforeExpand.
 */
namespace EditorTreeView
{
    public delegate void EditorTreeCancelEventHandler(object sender, EditorTreeCancelEventArgs e);
}
