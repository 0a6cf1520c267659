/*
 * Data view of one image: the System.Drawing image and its owning image set.
 */
namespace RemoteObjects.ObjectTree.Configuration
{
	using System.Drawing;
	using System.Drawing.Imaging;
	
	public interface IImage_Data: IBaseTreeObject_Data, IInducible
	{
		Image Data { get; set; }
		
		IImageSet ImageSet { get; }
	}
}
