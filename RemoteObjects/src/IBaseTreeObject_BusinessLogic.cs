namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Operations common to all tree objects below the root.
	/// </summary>
	public interface IBaseTreeObject_BusinessLogic : IObjectOfInterest_BusinessLogic
	{
	}
}
