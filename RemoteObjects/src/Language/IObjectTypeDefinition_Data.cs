/*
 * Declares an object type definition's stored state: its reference model and language, a settable
 * description, an image and a submodel flag. It also exposes typed collections of attribute types
 * and groups, whose new modifier hides same-named inherited members.
 */
using System.Collections;
using System.Collections.Generic;

namespace RemoteObjects.ObjectTree.Language
{
	using Configuration;
	
	public interface IObjectTypeDefinition_Data : IBaseTreeObject_Data, IInducible, INameable, ISortable_Data
	{		
		IRefModel RefModel { get; }
		ILanguage Language { get; }
		string Description { set; get; }
		bool DefineSubmodels { set; get; }
		byte[] Image { set; get; }

		new ICollection<IAttributeType> AttributeTypes { get; }
		new ICollection<IAttributeTypeGroup> AttributeTypeGroups { get; }
	}
}
