namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree.Language;
	
	
	/// <summary>
	/// Data of the link wrapper; ContextRuleID holds the ID of the context rule to be loaded.
	/// </summary>
	public interface IAttributeTypeObjectTypeDefinitionRelationWrap_Data
	{
		/// <summary>
		/// allows to get ID of a ContextRule instance. It is used to load a particular ContextRuleInstance
		/// </summary>
		int ContextRuleID { get; set; }
	}
}
