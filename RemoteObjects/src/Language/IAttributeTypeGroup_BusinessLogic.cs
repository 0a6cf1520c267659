namespace RemoteObjects.ObjectTree.Language
{
	using ObjectTree;
	
	/// <summary>
	/// Attribute type group that can be sorted and holds a membership of attribute types.
	/// </summary>
	public interface IAttributeTypeGroup_BusinessLogic: IBaseTreeObject_BusinessLogic, IFlushable, ISortable_BusinessLogic
	{
		/// <summary>
		/// return true, if attribute type can be added to this attribute type group
		/// </summary>
		/// <param name="at">the at attribute type being subject of add-test</param>
		/// <returns>possibility to add at</returns>
		bool AddAttributeTypePossible(IAttributeType at);
		
		/// <summary>
		/// add an attribute type to this attribute type group
		/// </summary>
		/// <param name="at">the at attribute type which will be added to this attribute type group</param>
		/// <returns>bool value if operation was executed</returns>
		bool AddAttributeType(IAttributeType at);
		
		/// <summary>
		/// remove an attribute type from this attribute type group
		/// </summary>
		/// <param name="at">the at attribute type which will be removed from this attribute type group</param>
		/// <returns>bool value if operation was executed</returns>
		bool RemoveAttributeType(IAttributeType at);
		
		/// <summary>
		/// test if an attribute type is assigned to this attribute type group
		/// </summary>
		/// <param name="at">the at attribute type which will be tested</param>
		/// <returns>bol value if at is assigned to this attribute type group</returns>
		bool AttributeTypeAssigned(IAttributeType at);
	}
}
