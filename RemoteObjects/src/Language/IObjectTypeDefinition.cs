namespace RemoteObjects.ObjectTree.Language
{
	/// <summary>
	/// Object type of a language.
	/// </summary>
	public interface IObjectTypeDefinition : IBaseTreeObject, ISortable, IObjectTypeDefinition_BusinessLogic, IObjectTypeDefinition_Data
	{
	}
}
