namespace RemoteObjects.ObjectTree.Model
{
	/// <summary>
	/// Edge of an occurrence.
	/// </summary>
	public interface IEdge : IBaseTreeObject, IEdge_Data
	{
	}
}
