namespace RemoteObjects.ObjectTree.Configuration
{
	/// <summary>
	/// Synonym of a term.
	/// </summary>
	public interface ISynonym : IBaseTreeObject, ISynonym_Data
	{
	}
}
