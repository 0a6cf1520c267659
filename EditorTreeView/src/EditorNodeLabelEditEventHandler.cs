/*
 * Handler signature for label-edit events, taking sender and EditorNodeLabelEditEventArgs.
 */
namespace EditorTreeView
{
    public delegate void EditorNodeLabelEditEventHandler(object sender, EditorNodeLabelEditEventArgs e);
}
