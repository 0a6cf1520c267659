namespace EditorTreeView
{
    /// <summary>
    /// Callback type taking a single EditorNode, named for a rename.
    /// </summary>
    public delegate void NodeRenamed(EditorNode node);
}
