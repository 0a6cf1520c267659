namespace RemoteObjects.ObjectTree.Model
{
	/// <summary>
	/// Object definition of a model.
	/// </summary>
	public interface IObjectDefinition : IBaseTreeObject, IObjectDefinition_BusinessLogic, IObjectDefinition_Data
	{
	}
}
