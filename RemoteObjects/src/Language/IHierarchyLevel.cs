namespace RemoteObjects.ObjectTree.Language
{
	/// <summary>
	/// Level of a hierarchy level set.
	/// </summary>
	public interface IHierarchyLevel : IBaseTreeObject, IHierarchyLevel_BusinessLogic, IHierarchyLevel_Data
	{
	}
}
