namespace EditorTreeView
{
    /// <summary>
    /// Arguments of EditorNodeContextMenuEventHandler; no event of the tree raises it yet.
    /// </summary>
    public class EditorNodeContextMenuEventArgs : System.EventArgs
    {
    }
}
