/*
 * Declares an edge's read-only links to its reference model, language, model, occurrence and edge
 * type.
 */
namespace RemoteObjects.ObjectTree.Model
{
	using Configuration;
	using Language;
	
	public interface IEdge_Data : IBaseTreeObject_Data, IInducible
	{
		IRefModel RefModel { get; }
		ILanguage Language { get; }
		
		new IModel Model { get; }
		new IObjectOccurrence ObjectOccurrence { get; }
		
		IEdgeType EdgeType { get; }
	}
}
