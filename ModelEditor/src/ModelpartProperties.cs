namespace ModelEditor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using RemoteObjects.Exceptions;
	using RemoteObjects.ObjectTree.Model;

	/// <summary>
	/// Dialog with the properties of a sub-model, held by the object definition of its defining
	/// occurrence: creation date, version, working time and information costs (the values that
	/// ContextProperties sums over all sub-models). OK writes them to the definition.
	/// </summary>
	public class ModelpartProperties : Form
	{
		private IModel _model;
		private IObjectOccurrence _occurrence;

		private TextBox textBoxName;
		private TextBox textBoxErstellzeitpunkt;
		private TextBox textBoxGeaendert;
		private NumericUpDown numericVersion;
		private NumericUpDown numericBearbeitungszeit;
		private NumericUpDown numericInformationskosten;

		public ModelpartProperties(IModel model, IObjectOccurrence definitionOccurrence)
		{
			_model = model;
			_occurrence = definitionOccurrence;
			// This must run first: it creates the controls and raises their Maximum, which the
			// value assignments below depend on.
			InitializeComponent();

			IObjectDefinition definition = _occurrence.ObjectDefinition;
			Text = definition.Name + " - " + Text;
			textBoxName.Text = definition.Name + " (" + definition.ObjectTypeDefinition.Name + ", " + _model.Name + ")";
			textBoxErstellzeitpunkt.Text = definition.DateOfCreation;
			textBoxGeaendert.Text = definition.DateOfLastModification;
			// NumericUpDown throws when a value lies outside Minimum (0 by default) to Maximum. A
			// negative stored value therefore fails here.
			numericVersion.Value = definition.Version;
			numericBearbeitungszeit.Value = definition.WorkingTime;
			numericInformationskosten.Value = definition.InformationCosts;
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			IObjectDefinition definition = _occurrence.ObjectDefinition;
			try {
				// The last-modification time is shown read-only and is never written back.
				definition.DateOfCreation = textBoxErstellzeitpunkt.Text;
				definition.Version = (int)numericVersion.Value;
				definition.WorkingTime = (int)numericBearbeitungszeit.Value;
				definition.InformationCosts = (int)numericInformationskosten.Value;
				// DialogResult is set only after the flush. On a locking or rights error the
				// dialog stays open, and any other exception propagates.
				definition.FlushAndNotify();
				DialogResult = DialogResult.OK;
			}
			catch (LockingNotPossibleRemotingException x) {
				MessageBox.Show(this, x.Message, "Zugriffsfehler:", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (InsufficientRightsRemotingException x) {
				MessageBox.Show(this, x.Message, "Zugriffsrechteverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private NumericUpDown AddRow(TableLayoutPanel table, string label, Control control)
		{
			Label l = new Label();
			l.Text = label;
			l.AutoSize = true;
			l.Anchor = AnchorStyles.Left;
			control.Dock = DockStyle.Fill;
			table.Controls.Add(l);
			table.Controls.Add(control);
			NumericUpDown n = control as NumericUpDown;
			if (n != null) {
				// The default Maximum is 100. Capping at int.MaxValue keeps the (int) casts in
				// buttonOk_Click in range.
				n.Maximum = int.MaxValue;
			}
			return n;
		}

		private void InitializeComponent()
		{
			TableLayoutPanel table = new TableLayoutPanel();
			Button buttonOk = new Button();
			Button buttonCancel = new Button();
			SuspendLayout();

			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			table.Dock = DockStyle.Top;
			table.AutoSize = true;
			table.Padding = new Padding(6);

			textBoxName = new TextBox();
			textBoxName.ReadOnly = true;
			textBoxErstellzeitpunkt = new TextBox();
			textBoxGeaendert = new TextBox();
			textBoxGeaendert.ReadOnly = true;
			AddRow(table, "Teilmodell:", textBoxName);
			AddRow(table, "Erstellzeitpunkt:", textBoxErstellzeitpunkt);
			AddRow(table, "Letzte Änderung:", textBoxGeaendert);
			numericVersion = AddRow(table, "Version:", new NumericUpDown());
			numericBearbeitungszeit = AddRow(table, "Bearbeitungszeit (h):", new NumericUpDown());
			numericInformationskosten = AddRow(table, "Informationsbeschaffungskosten:", new NumericUpDown());

			buttonOk.Text = "OK";
			buttonOk.Location = new Point(226, 200);
			buttonOk.Click += new EventHandler(buttonOk_Click);
			buttonCancel.Text = "Abbrechen";
			buttonCancel.Location = new Point(310, 200);
			buttonCancel.DialogResult = DialogResult.Cancel;

			AcceptButton = buttonOk;
			CancelButton = buttonCancel;
			ClientSize = new Size(394, 232);
			Controls.Add(table);
			Controls.Add(buttonOk);
			Controls.Add(buttonCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Teilmodelleigenschaften";
			ResumeLayout(false);
		}
	}
}
