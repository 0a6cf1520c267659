/*
 * Data view of an ordered attribute type: owning model and language, description, image bytes, a
 * Type of ValueType, and an indexed list of string values with its count.
 */
namespace RemoteObjects.ObjectTree.Language
{
	using Configuration;
	
	using System;
	using System.Collections.Generic;
	
	public interface IAttributeType_Data: IBaseTreeObject_Data, IInducible, INameable, ISortable_Data
	{
		IRefModel RefModel { get; }
		ILanguage Language { get; }
		
		string Description { get; set; }
		byte [] Image { get; set; }
		
		ValueType Type { get; set; }
		
		IList<string> Values { get; }		
		int ValuesCount { get; }		
	}
}
