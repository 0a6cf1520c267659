namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Tree object that knows its root.
	/// </summary>
	public interface IRootedObject : IDeletableObject, IRootedObject_Data
	{
	}
}
