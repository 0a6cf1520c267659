namespace RemoteObjects.ObjectTree.Configuration
{
	/// <summary>
	/// Term of a reference model.
	/// </summary>
	public interface ITerm : IBaseTreeObject, ITerm_Data
	{
	}
}
