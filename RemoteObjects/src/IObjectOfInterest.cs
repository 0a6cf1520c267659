namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// An object the client can watch; the server reports its changes to each session that registered it.
	/// </summary>
	public interface IObjectOfInterest : IObjectOfInterest_BusinessLogic, IObjectOfInterest_Data, ICacheable
	{
	}
}
