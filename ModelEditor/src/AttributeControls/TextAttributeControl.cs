/*
 * Edits a data attribute in a multiline TextBox. It computes a preferred size from the measured
 * text, within fixed line and width limits.
 */
namespace ModelEditor.AttributeControls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using RemoteObjects.ObjectTree.Model;

	/// <summary>
	/// Attribute control for multi-line text.
	/// </summary>
	internal class TextAttributeControl : AttributeControl<TextBox>
	{
		public TextAttributeControl(IAttribute a) : base(a, new TextBox())
		{
			OnConstruct();
		}

		private void OnConstruct()
		{
			Control.Multiline = true;
			Control.Text = ((IAttribute_Data)Attribute).Value;
		}

		public override Size PreferredSize
		{
			get
			{
				int w = Control.Width;
				int h = Control.Height;
				int numberOfLines = Control.Lines.Length;

				const int minLines = 5;
				const int maxLines = 7;

				// Keeps the line count between 5 and 7. For example, 1 line reserves room for 5,
				// and 20 lines reserve room for 7.
				if (numberOfLines < minLines) {
					numberOfLines = minLines;
				}
				else if (numberOfLines > maxLines) {
					numberOfLines = maxLines;
				}

				// Reading Handle creates the window handle if it does not exist yet. The Graphics
				// object is released below, once measuring is done.
				Graphics g = Graphics.FromHwnd(Control.Handle);
				int lineHeight = (int)Control.Font.GetHeight(g);

				foreach (string line in Control.Lines) {
					// Width grows to fit the widest line but never drops below the box's current
					// width.
					w = System.Math.Max(w, g.MeasureString(line, Control.Font).ToSize().Width);
				}

				g.Dispose();

				const int maxWidth = 280;

				if (w > maxWidth) {
					w = maxWidth;
				}

				// Adds one spare line. For example, 3 lines at a 13-pixel font height give 13 * (5
				// + 1) = 78.
				h = lineHeight * (numberOfLines + 1);

				return new Size(w, h);
			}
		}

		public override string Value
		{
			get { return Control.Text; }
		}
	}
}
