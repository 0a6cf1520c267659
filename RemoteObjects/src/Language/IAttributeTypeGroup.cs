namespace RemoteObjects.ObjectTree.Language
{
	/// <summary>
	/// Group of attribute types.
	/// </summary>
	public interface IAttributeTypeGroup : IBaseTreeObject, ISortable, IAttributeTypeGroup_BusinessLogic, IAttributeTypeGroup_Data
	{
	}
}
