namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Object with a name.
	/// </summary>
	public interface INameable
	{
		string Name { get; set; }
	}
}
