namespace RemoteObjects.ObjectTree.Language
{
	/// <summary>
	/// Context of a language.
	/// </summary>
	public interface IContext : IBaseTreeObject, ISortable, IContext_BusinessLogic, IContext_Data
	{
	}
}
