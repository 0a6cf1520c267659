namespace RemoteObjects.ObjectTree.Language
{
	/// <summary>
	/// Rule of a context.
	/// </summary>
	public interface IContextRule : IBaseTreeObject, IContextRule_BusinessLogic, IContextRule_Data
	{
	}
}
