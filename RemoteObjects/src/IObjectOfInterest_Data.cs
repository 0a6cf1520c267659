namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Data side of an object that others can watch; the kinds below add their properties.
	/// </summary>
	public interface IObjectOfInterest_Data
	{
	}
}
