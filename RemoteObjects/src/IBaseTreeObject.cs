namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Every object of the tree below the root.
	/// </summary>
	public interface IBaseTreeObject : IBaseRecObjectThreaded, IBaseTreeObject_Data, IBaseTreeObject_BusinessLogic
	{
	}
}
