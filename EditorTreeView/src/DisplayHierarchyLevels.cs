/*
 * Two-value enum naming the hierarchy-level display modes: hlSelected and hlNone.
 */
namespace EditorTreeView
{
    public enum DisplayHierarchyLevels
    {
        hlSelected,
        hlNone
    }
}
