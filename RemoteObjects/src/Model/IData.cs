namespace RemoteObjects.ObjectTree.Model
{
	/// <summary>
	/// Data held by an object definition.
	/// </summary>
	public interface IData : IBaseTreeObject, IData_Data
	{
	}
}
