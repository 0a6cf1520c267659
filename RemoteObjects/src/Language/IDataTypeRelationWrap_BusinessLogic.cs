namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree.Language;
	
	
	/// <summary>
	/// Wrapper around one link between a context rule and a data type.
	/// </summary>
	public interface IDataTypeRelationWrap_BusinessLogic
	{
		/// <summary>
		/// allows to delete relation between ContextRule object and DataType object
		/// </summary>
		void Delete();		
	}
}
