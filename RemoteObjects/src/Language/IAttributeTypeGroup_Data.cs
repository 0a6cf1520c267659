/*
 * Data view of an ordered attribute type group in a language and reference model, holding its
 * attribute types, a description and raw image bytes.
 */
namespace RemoteObjects.ObjectTree.Language
{
	using Configuration;
	
	using System.Collections.Generic;
	
	public interface IAttributeTypeGroup_Data: IBaseTreeObject_Data, IInducible, INameable, ISortable_Data
	{
		IRefModel RefModel { get; }
		
		ILanguage Language { get; }
		
		string Description { get; set; }
		byte [] Image { get; set; }
		
		ICollection<IAttributeType> AttributeTypes { get; }
	}
}
