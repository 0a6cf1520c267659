namespace RemoteObjects.ObjectTree.Configuration.TermTree
{
	/// <summary>
	/// Root of the expression tree of a term's text; ExpressionNode is null when there is none.
	/// </summary>
	[System.Serializable]
	public class RootNode
	{
		private ExpressionNode _expression_node;

		public RootNode(ExpressionNode expression_node)
		{
			_expression_node = expression_node;
		}

		public ExpressionNode ExpressionNode { get { return _expression_node; } }
	}
}
