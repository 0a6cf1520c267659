namespace RemoteObjects.ObjectTree.Configuration
{
	/// <summary>
	/// Set of images of a language.
	/// </summary>
	public interface IImageSet : IBaseTreeObject, IImageSet_Data
	{
	}
}
