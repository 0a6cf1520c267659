namespace RemoteObjects.ObjectTree.Configuration.TermTree
{
	using System.Collections.Generic;

	public enum Operator
	{
		And,
		Or,
		Not
	}

	/// <summary>
	/// A logical operator of a term's text (UND, ODER over two or more operands, NICHT over one).
	/// </summary>
	[System.Serializable]
	public class OperatorNode : ExpressionNode
	{
		private Operator _operator;
		private List<ExpressionNode> _operands;

		public OperatorNode(Operator op, List<ExpressionNode> operands)
		{
			_operator = op;
			_operands = operands;
		}

		public Operator Operator { get { return _operator; } }

		public override IEnumerator<ExpressionNode> GetChildNodes()
		{
			return _operands.GetEnumerator();
		}

		public override string ToString()
		{
			switch (_operator)
			{
				case Operator.And: return "UND";
				case Operator.Or: return "ODER";
				default: return "NICHT";
			}
		}
	}
}
