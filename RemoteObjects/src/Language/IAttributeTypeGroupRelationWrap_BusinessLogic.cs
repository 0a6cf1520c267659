namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree.Language;
	
	
	/// <summary>
	/// Wrapper around one link between an attribute type group and an attribute type.
	/// </summary>
	public interface IAttributeTypeGroupRelationWrap_BusinessLogic
	{
		/// <summary>
		/// allows to delete relation bewteen AttributeTypeGroup object and AttributeType object
		/// </summary>
		void Delete();
	}
}
