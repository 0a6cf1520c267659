namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Object with a numeric identity.
	/// </summary>
	public interface IInducible
	{
		int ID { get; }
	}
}
