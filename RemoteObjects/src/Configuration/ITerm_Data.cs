/*
 * Data view of a term in a reference model: text, description, a read-only image and its term tree
 * root.
 */
namespace RemoteObjects.ObjectTree.Configuration
{
	using System.Drawing;
	
	public interface ITerm_Data: IBaseTreeObject_Data, INameable, IInducible
	{
		IRefModel RefModel { get; }
		
		string TermText { get; set; }
		string Description { get; set; }
		Image Image { get; }

		TermTree.RootNode TermTree { get; }
	}
}
