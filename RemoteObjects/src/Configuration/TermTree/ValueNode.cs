namespace RemoteObjects.ObjectTree.Configuration.TermTree
{
	/// <summary>
	/// A configuration-parameter value named in a term's text as Parameter.Wert
	/// (mnemonic or name of each).
	/// </summary>
	[System.Serializable]
	public class ValueNode : ExpressionNode
	{
		private IConfigParamValue _value;

		public ValueNode(IConfigParamValue value)
		{
			_value = value;
		}

		public IConfigParamValue ConfigParamValue { get { return _value; } }

		public override string ToString()
		{
			return _value.ConfigParam.Name + " = " + _value.Name;
		}
	}
}
