namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree.Language;
	
	
	/// <summary>
	/// Wrapper around one link between an object type definition and an attribute type.
	/// </summary>
	public interface IAttributeTypeObjectTypeDefinitionRelationWrap_BusinessLogic
	{
		/// <summary>
		/// allows to delete relation bewteen ObjectTypeDefinition object and AttributeType object
		/// </summary>
		void Delete();		
	}
}
