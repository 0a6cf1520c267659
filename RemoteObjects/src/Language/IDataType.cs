namespace RemoteObjects.ObjectTree.Language
{
	/// <summary>
	/// Data type of a language.
	/// </summary>
	public interface IDataType : IBaseTreeObject, ISortable, IDataType_Data
	{
	}
}
