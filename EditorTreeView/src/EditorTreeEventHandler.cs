/*
 * Handler signature for after-the-fact tree events using EditorTreeEventArgs.
 */
namespace EditorTreeView
{
    public delegate void EditorTreeEventHandler(object sender, EditorTreeEventArgs e);
}
