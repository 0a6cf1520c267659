namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree.Language;
	
	
	/// <summary>
	/// Wrapper around one link between a context rule and an edge type.
	/// </summary>
	public interface IEdgeTypeRelationWrap_BusinessLogic
	{
		/// <summary>
		/// allows to delete relation between ContextRule object and EdgeType object
		/// </summary>
		void Delete();		
	}
}
