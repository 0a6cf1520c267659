namespace RemoteObjects.ObjectTree.Language
{
	using Configuration;
	
	using System;
	
	/// <summary>
	/// Data of a hierarchy level set, read from the top level down.
	/// </summary>
	public interface IHierarchyLevelSet_Data: IBaseTreeObject_Data, INameable, IInducible
	{
		IRefModel RefModel { get; }
		
		ILanguage Language { get; }
		
		string Description { get; set; }
		byte [] Image { get; set; }

		/// <summary>
		/// Level without a parent; the chain starts from here.
		/// </summary>
		IHierarchyLevel TopHierarchyLevel { get; }

		/// <summary>
		/// Number of hierarchy levels reachable downward from this instance (including the instance itself)
		/// </summary>
		int HierarchyLevelCount { get;}
		
		/// <summary>
		/// Get single object from hierarchy level list.
		/// Index 0 means top hierarchy level (without parent), index N-1 means bottom hierarchy level (without child).
		/// </summary>
		IHierarchyLevel this[int index] { get; } 
	}
}
