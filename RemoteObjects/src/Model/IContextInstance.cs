namespace RemoteObjects.ObjectTree.Model
{
	/// <summary>
	/// A context as instantiated in a model.
	/// </summary>
	public interface IContextInstance : IBaseTreeObject, IContextInstance_BusinessLogic, IContextInstance_Data
	{
	}
}
