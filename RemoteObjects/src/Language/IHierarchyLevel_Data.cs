/*
 * Data view of one hierarchy level: owning model, language and set, description, image bytes,
 * links to its parent and child levels, and its index.
 */
namespace RemoteObjects.ObjectTree.Language
{
	using Configuration;
	
	using System;
	
	public interface IHierarchyLevel_Data: IBaseTreeObject_Data, INameable, IInducible
	{
		IRefModel RefModel { get; }
		ILanguage Language { get; }
		
		IHierarchyLevelSet HierarchyLevelSet { get; }
		
		string Description { get; set; }
		byte [] Image { get; set; }

		IHierarchyLevel ChildHierarchyLevel { get; }
		IHierarchyLevel ParentHierarchyLevel { get; }
		
		int Index { get; }
	}
}
