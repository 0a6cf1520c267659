namespace RemoteObjects.ObjectTree.Language
{
	/// <summary>
	/// Attribute type of a language.
	/// </summary>
	public interface IAttributeType : IBaseTreeObject, ISortable, IAttributeType_BusinessLogic, IAttributeType_Data
	{
	}
}
