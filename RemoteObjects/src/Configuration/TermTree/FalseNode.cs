namespace RemoteObjects.ObjectTree.Configuration.TermTree
{
	/// <summary>
	/// The constant false: an empty term, the literal "false", and a text that does not parse
	/// (then with the reason).
	/// </summary>
	[System.Serializable]
	public class FalseNode : ExpressionNode
	{
		private string _error;

		public FalseNode()
		{
		}

		public FalseNode(string error)
		{
			_error = error;
		}

		public string Error { get { return _error; } }

		public override string ToString()
		{
			return _error == null ? "false" : "false (" + _error + ")";
		}
	}
}
