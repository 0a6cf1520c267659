namespace RemoteObjects.ObjectTree.Configuration.TermTree
{
	/// <summary>
	/// The constant false; stands in where a term has no tree.
	/// </summary>
	public class FalseNode : ExpressionNode
	{
		public override string ToString()
		{
			return "false";
		}
	}
}
