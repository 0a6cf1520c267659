/*
 * Operations of a hierarchy level set: create and delete levels, get a level's index, and move a
 * given level down or up, with success reported as bool.
 */
namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree;
	
	
	public interface IHierarchyLevelSet_BusinessLogic: IBaseTreeObject_BusinessLogic, IFlushable
	{
		IHierarchyLevel NewHierarchyLevel(string name);
		bool DeleteHierarchyLevel(IHierarchyLevel level);
		
		int IndexOf(IHierarchyLevel level);
		bool MoveDown(IHierarchyLevel level);
		bool MoveUp(IHierarchyLevel level);
	}
}
