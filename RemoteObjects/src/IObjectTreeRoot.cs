namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Root of the object tree of one model database.
	/// </summary>
	public interface IObjectTreeRoot : IObjectOfInterest, IObjectTreeRoot_BusinessLogic, IObjectTreeRoot_Data
	{
	}
}
