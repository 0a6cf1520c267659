/*
 * Data view of a language in a reference model: Protected and ConfigurationParameter flags, the
 * collections of models and language elements it owns, a term, and an edge type group symbol
 * image.
 */
namespace RemoteObjects.ObjectTree.Language
{
	using Configuration;
	using Model;
	
	using System.Drawing;
	
	using System.Collections.Generic;
	
	public interface ILanguage_Data: IBaseTreeObject_Data, INameable, IInducible
	{
		IRefModel RefModel { get; }
		
		bool Protected { get; set; }
		bool ConfigurationParameter { get; set; }
		
		ICollection<IModel> Models { get; }
		
		ICollection<IObjectTypeDefinition> ObjectTypeDefinitions { get; }
		ICollection<IEdgeType> EdgeTypes { get; }
		ICollection<IDataType> DataTypes { get; }
		ICollection<IContext> Contexts { get; }
		
		ICollection<IHierarchyLevelSet> HierarchyLevelSets { get; }
		
		ICollection<IAttributeType> AttributeTypes { get; } 	
		ICollection<IAttributeTypeGroup> AttributeTypeGroups { get; }
		
		ICollection<IImageSet> ImageSets { get; }
		
		/// <summary>
		/// Unlike the term on contexts and context rules, this term has a setter.
		/// </summary>
		ITerm Term { get; set; }
		
		Image EdgeTypeGroupSymbol { get; set; }		
	}
}
