/*
 * Edits a data attribute in a single-line TextBox and returns the edited text as Value.
 */
namespace ModelEditor.AttributeControls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using RemoteObjects.ObjectTree.Model;

	internal class MemoAttributeControl : AttributeControl<TextBox>
	{
		public MemoAttributeControl(IAttribute a) : base(a, new TextBox())
		{
			OnConstruct();
		}

		private void OnConstruct()
		{
			// The cast requires an IAttribute_Data and throws InvalidCastException for any other
			// attribute.
			Control.Text = ((IAttribute_Data)Attribute).Value;
		}

		public override Size PreferredSize
		{
			get { return Control.Size; }
		}

		public override string Value
		{
			get { return Control.Text; }
		}
	}
}
