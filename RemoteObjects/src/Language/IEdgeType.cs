namespace RemoteObjects.ObjectTree.Language
{
	/// <summary>
	/// Edge type of a language.
	/// </summary>
	public interface IEdgeType : IBaseTreeObject, ISortable, IEdgeType_Data
	{
	}
}
