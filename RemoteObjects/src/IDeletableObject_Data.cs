namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Tells whether the object has been deleted on the server.
	/// </summary>
	public interface IDeletableObject_Data : IObjectOfInterest_Data
	{
		bool Deleted { get; }
	}
}
