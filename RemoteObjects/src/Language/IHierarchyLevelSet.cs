namespace RemoteObjects.ObjectTree.Language
{
	/// <summary>
	/// Ordered set of hierarchy levels.
	/// </summary>
	public interface IHierarchyLevelSet : IBaseTreeObject, IHierarchyLevelSet_BusinessLogic, IHierarchyLevelSet_Data
	{
	}
}
