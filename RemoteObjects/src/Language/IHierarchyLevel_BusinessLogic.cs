/*
 * Lets a hierarchy level move itself down or up, reporting success as bool.
 */
namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree;
	
	
	public interface IHierarchyLevel_BusinessLogic: IBaseTreeObject_BusinessLogic, IFlushable
	{
		bool MoveDown();
		bool MoveUp();
	}
}
