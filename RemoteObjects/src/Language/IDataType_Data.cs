/*
 * Data view of an ordered data type within a language and reference model, with a description and
 * raw image bytes.
 */
namespace RemoteObjects.ObjectTree.Language
{
	using Configuration;
	
	using System.Drawing;
	
	
	public interface IDataType_Data: IBaseTreeObject_Data, INameable, IInducible, ISortable_Data
	{
		IRefModel RefModel { get; }
		ILanguage Language { get; }
		
		string Description { get; set; }
		byte [] Image { get; set; }
	}
}
