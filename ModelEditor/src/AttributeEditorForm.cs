namespace ModelEditor
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using ModelEditor.AttributeControls;
	using RemoteObjects.Exceptions;
	using RemoteObjects.ObjectTree.Model;

	/// <summary>
	/// Modeless dialog that edits the values of one or more attributes, one attribute control per
	/// attribute. OK writes the changed values to the attributes.
	/// </summary>
	public class AttributeEditorForm : Form
	{
		private List<IAttributeControl> _controls = new List<IAttributeControl>();
		private FlowLayoutPanel _panel;
		private Button _ok;
		private Button _cancel;

		public AttributeEditorForm(IAttribute attribute)
			: this(new List<IAttribute>(new IAttribute[] { attribute }).GetEnumerator())
		{
		}

		/// <summary>
		/// The enumerator is read once to the end. With no attributes the dialog has no fields, and
		/// OK closes it without writing anything.
		/// </summary>
		public AttributeEditorForm(IEnumerator<IAttribute> attributes)
		{
			InitializeComponent();

			while (attributes.MoveNext()) {
				IAttribute attribute = attributes.Current;
				IAttributeControl control;
				// Only Text attributes get a TextAttributeControl; every other value type gets a
				// MemoAttributeControl.
				if (attribute.AttributeType.Type == RemoteObjects.ObjectTree.Language.ValueType.Text) {
					control = new TextAttributeControl(attribute);
				}
				else {
					control = new MemoAttributeControl(attribute);
				}
				_controls.Add(control);

				Label label = new Label();
				label.AutoSize = true;
				label.Text = attribute.Name + ":";
				label.Margin = new Padding(3, 6, 3, 0);
				// PreferredSize of a TextAttributeControl starts from the current width and caps
				// at 280, so setting 280 first makes its width exactly 280.
				control.RawControl.Size = new Size(280, control.RawControl.Height);
				control.RawControl.Size = control.PreferredSize;
				_panel.Controls.Add(label);
				_panel.Controls.Add(control.RawControl);
				_panel.SetFlowBreak(control.RawControl, true);
			}

			// The title names the attribute only when exactly one is edited.
			if (_controls.Count == 1) {
				Text = _controls[0].Attribute.Name + " - " + Text;
			}
		}

		/// <summary>
		/// Writes each changed value to its attribute; a locked object or missing rights stop it
		/// with a message and leave the dialog open.
		/// </summary>
		private bool Apply()
		{
			// An exception part way through leaves the attributes before it already written and
			// flushed.
			try {
				foreach (IAttributeControl control in _controls) {
					if (control.Attribute.Value != control.Value) {
						control.Attribute.Value = control.Value;
						control.Attribute.FlushAndNotify();
					}
				}
				return true;
			}
			catch (LockingNotPossibleRemotingException e) {
				MessageBox.Show(this, e.Message, "Zugriffsfehler:", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (InsufficientRightsRemotingException e) {
				MessageBox.Show(this, e.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return false;
		}

		private void _ok_Click(object sender, EventArgs e)
		{
			if (Apply()) {
				Close();
			}
		}

		private void InitializeComponent()
		{
			_panel = new FlowLayoutPanel();
			_ok = new Button();
			_cancel = new Button();
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			SuspendLayout();

			_panel.Dock = DockStyle.Fill;
			_panel.AutoScroll = true;
			_panel.Padding = new Padding(6);

			_ok.Text = "OK";
			_ok.Click += new EventHandler(_ok_Click);
			_cancel.Text = "Abbrechen";
			_cancel.DialogResult = DialogResult.Cancel;
			_cancel.Click += delegate { Close(); };

			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 34;
			buttons.Controls.Add(_cancel);
			buttons.Controls.Add(_ok);

			AcceptButton = _ok;
			CancelButton = _cancel;
			ClientSize = new Size(420, 300);
			Controls.Add(_panel);
			Controls.Add(buttons);
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Attribute bearbeiten";
			ResumeLayout(false);
		}
	}
}
