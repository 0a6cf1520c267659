namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Marker in the chain of tree object contracts.
	/// </summary>
	public interface IThreadedObject : IRootedObject
	{
	}
}
