/*
 * Data view of a synonym in a reference model, linked into a tree through parent and child
 * synonyms and pointing to a term.
 */
namespace RemoteObjects.ObjectTree.Configuration
{
	public interface ISynonym_Data: IBaseTreeObject_Data, IInducible
	{
		IRefModel RefModel { get; }
		
		string SynonymName { get; set; }
		
		ISynonym ParentSynonym { get; }
		System.Collections.Generic.ICollection<ISynonym> ChildSynonyms { get; }
		
		ITerm Term { get;  }
	}
}
