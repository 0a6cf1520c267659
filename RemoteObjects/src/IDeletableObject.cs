namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Tree object that can be deleted.
	/// </summary>
	public interface IDeletableObject : ISuperBaseObj, IDeletableObject_Data
	{
	}
}
