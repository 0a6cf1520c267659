namespace RemoteObjects.ObjectTree.Configuration
{
	/// <summary>
	/// Image of an image set.
	/// </summary>
	public interface IImage : IBaseTreeObject, IImage_Data
	{
	}
}
