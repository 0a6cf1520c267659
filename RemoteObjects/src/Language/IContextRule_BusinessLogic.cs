/*
 * Operations of a context rule: set or clear its defining context, with a Possible check for
 * setting, and add, remove or test assignment of edge types and data types.
 */
namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree;
	
	
	public interface IContextRule_BusinessLogic: IBaseTreeObject_BusinessLogic, IFlushable
	{
		bool SetDefiningContextPossible(IContext context);
		bool SetDefiningContext(IContext context);
		bool ClearDefiningContext();
		
		bool AddEdgeType(IEdgeType et);
		bool RemoveEdgeType(IEdgeType et);
		
		bool AddDataType(IDataType dt);
		bool RemoveDataType(IDataType dt);
		
		bool EdgeTypeAssigned(IEdgeType et);
		bool DataTypeAssigned(IDataType dt);
	}
}
