/*
 * Data view of a configuration parameter: its reference model, mnemonic, description, image, owned
 * values, and a ConfigParamType that may combine flag bits.
 */
namespace RemoteObjects.ObjectTree.Configuration
{
	using System.Collections.Generic;
	using System.Drawing;
	
	public interface IConfigParam_Data: IBaseTreeObject_Data, INameable, IInducible
	{
		IRefModel RefModel { get; }
		
		string Mnemonic { get; set; }
		string Description { get; set; }
		
		ICollection<IConfigParamValue> Values { get; }
		
		Image Image { get; set; }

		ConfigParamType Type { get; set; }
	}
}
