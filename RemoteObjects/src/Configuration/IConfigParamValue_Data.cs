/*
 * Data view of one value of a configuration parameter: its owning parameter and model, mnemonic,
 * description and image.
 */
namespace RemoteObjects.ObjectTree.Configuration
{
	using System.Drawing;
	
	public interface IConfigParamValue_Data: IBaseTreeObject_Data, IInducible, INameable
	{
		IRefModel RefModel { get; }
		
		string Mnemonic { get; set; }
		string Description { get; set; }
		
		IConfigParam ConfigParam { get; }
		
		Image Image { get; set; }
	}
}
