namespace RemoteObjects.ObjectTree
{
	/// <summary>
	/// Object with a place in an ordered list.
	/// </summary>
	public interface ISortable : ISortable_BusinessLogic, ISortable_Data
	{
	}
}
