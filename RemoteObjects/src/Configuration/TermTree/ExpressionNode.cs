namespace RemoteObjects.ObjectTree.Configuration.TermTree
{
	using System.Collections.Generic;

	/// <summary>
	/// Node of a term's expression tree; ToString gives the text shown for the node.
	/// </summary>
	[System.Serializable]
	public abstract class ExpressionNode
	{
		public virtual IEnumerator<ExpressionNode> GetChildNodes()
		{
			return new List<ExpressionNode>().GetEnumerator();
		}
	}
}
