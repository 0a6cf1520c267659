namespace RemoteObjects.ObjectTree.Configuration.TermTree
{
	/// <summary>
	/// Builds the expression tree of a term from its TermText.
	/// </summary>
	public class TermUtil
	{
		private ITerm _term;

		public TermUtil(ITerm term)
		{
			_term = term;
		}

		/// <summary>
		/// The parser of the term text comes with the term editor; until then a term has no tree.
		/// </summary>
		public RootNode BuildTermTree()
		{
			return new RootNode(null);
		}
	}
}
