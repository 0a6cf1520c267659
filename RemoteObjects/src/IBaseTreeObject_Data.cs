namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Data side common to all tree objects below the root.
	/// </summary>
	public interface IBaseTreeObject_Data
	{
	}
}
