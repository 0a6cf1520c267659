namespace RemoteObjects.ObjectTree.Configuration.TermTree
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Builds the expression tree of a term from its TermText, a logical expression over
	/// configuration-parameter values:
	///   Ausdruck := Und { (ODER | OR | "|") Und }
	///   Und      := Nicht { (UND | AND | "&amp;") Nicht }
	///   Nicht    := (NICHT | NOT | "!") Nicht | "(" Ausdruck ")" | false | Parameter "." Wert
	/// Parameter and Wert are the mnemonic or name of a parameter and of one of its values.
	/// An empty text is false; a text that does not parse gives a FalseNode with the reason.
	/// </summary>
	public class TermUtil
	{
		private ITerm _term;
		private string _text;
		private int _pos;

		public TermUtil(ITerm term)
		{
			_term = term;
		}

		public RootNode BuildTermTree()
		{
			_text = _term.TermText ?? "";
			_pos = 0;
			if (Peek() == "")
				return new RootNode(new FalseNode());
			try
			{
				ExpressionNode node = ParseOr();
				if (Peek() != "")
					throw Error("unerwartetes '" + Peek() + "'");
				return new RootNode(node);
			}
			catch (FormatException e)
			{
				return new RootNode(new FalseNode(e.Message));
			}
		}

		private ExpressionNode ParseOr()
		{
			return ParseList(Operator.Or, "ODER", "OR", "|");
		}

		private ExpressionNode ParseAnd()
		{
			return ParseList(Operator.And, "UND", "AND", "&");
		}

		private ExpressionNode ParseList(Operator op, string word_de, string word_en, string symbol)
		{
			List<ExpressionNode> operands = new List<ExpressionNode>();
			do
			{
				operands.Add(op == Operator.Or ? ParseAnd() : ParseNot());
			} while (Accept(word_de, word_en, symbol));
			return operands.Count == 1 ? operands[0] : new OperatorNode(op, operands);
		}

		private ExpressionNode ParseNot()
		{
			if (Accept("NICHT", "NOT", "!"))
				return new OperatorNode(Operator.Not, new List<ExpressionNode>(new ExpressionNode[] { ParseNot() }));
			if (Accept("(", "(", "("))
			{
				ExpressionNode node = ParseOr();
				if (!Accept(")", ")", ")"))
					throw Error("')' erwartet");
				return node;
			}
			if (Accept("false", "false", "false"))
				return new FalseNode();

			int start = _pos;
			string cp_name = Identifier("Parameter");
			if (!Accept(".", ".", "."))
				throw Error("'.' nach '" + cp_name + "' erwartet");
			string cpv_name = Identifier("Wert");
			IConfigParam cp = _term.RefModel.FindConfigParam(cp_name);
			if (cp == null)
				throw Error("unbekannter Parameter '" + cp_name + "'", start);
			IConfigParamValue cpv = _term.RefModel.FindConfigParamValue(cp, cpv_name);
			if (cpv == null)
				throw Error("unbekannter Wert '" + cpv_name + "' von '" + cp_name + "'", start);
			return new ValueNode(cpv);
		}

		private string Identifier(string what)
		{
			string token = Peek();
			if (token == "" || !IsNameChar(token[0]))
				throw Error(what + " erwartet");
			_pos += token.Length;
			return token;
		}

		private bool Accept(string word_de, string word_en, string symbol)
		{
			string token = Peek();
			if (token == symbol || string.Equals(token, word_de, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(token, word_en, StringComparison.OrdinalIgnoreCase))
			{
				_pos += token.Length;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The next token (a name, or one sign), after skipping white space; "" at the end.
		/// </summary>
		private string Peek()
		{
			while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
				_pos++;
			if (_pos == _text.Length)
				return "";
			int end = _pos;
			while (end < _text.Length && IsNameChar(_text[end]))
				end++;
			return _text.Substring(_pos, Math.Max(end, _pos + 1) - _pos);
		}

		private static bool IsNameChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}

		private FormatException Error(string message)
		{
			return Error(message, _pos);
		}

		private FormatException Error(string message, int pos)
		{
			return new FormatException("Zeichen " + (pos + 1) + ": " + message);
		}
	}
}
