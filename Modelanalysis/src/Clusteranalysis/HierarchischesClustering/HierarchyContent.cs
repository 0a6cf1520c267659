using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Session.PlugIns;

using RemoteObjects.ObjectTree.Language;

namespace Modelanalysis.Clusteranalysis.HierarchischesClustering
{
	/// <summary>
	/// Page "Implizite Hierarchie": edits the hierarchy entries of the settings, each
	/// {object type, context, weight, "Down" or "Up"}, and the representative of the XRep clusters.
	/// </summary>
	internal class HierarchyContent : PlugInFriendlySettingsUserControl
	{
		#region Inhalt der Oberfläche (GUI)
		private ListView listViewHierarchie;
		private ComboBox comboBoxObjekttyp;
		private ComboBox comboBoxKontext;
		private NumericUpDown numericUpDownGewicht;
		private ComboBox comboBoxRichtung;
		private Button buttonHinzufuegen;
		private Button buttonEntfernen;
		private ComboBox comboBoxRepraesentant;
		private Button buttonMethode;
		#endregion

		HierarchicalMethodSettings _parent;
		Settings.Settings _settings;

		private void InitializeComponent()
		{
			this.listViewHierarchie = new ListView();
			this.comboBoxObjekttyp = new ComboBox();
			this.comboBoxKontext = new ComboBox();
			this.numericUpDownGewicht = new NumericUpDown();
			this.comboBoxRichtung = new ComboBox();
			this.buttonHinzufuegen = new Button();
			this.buttonEntfernen = new Button();
			this.comboBoxRepraesentant = new ComboBox();
			this.buttonMethode = new Button();
			Label labelObjekttyp = new Label();
			Label labelKontext = new Label();
			Label labelGewicht = new Label();
			Label labelRichtung = new Label();
			Label labelRepraesentant = new Label();
			this.SuspendLayout();

			this.listViewHierarchie.View = View.Details;
			this.listViewHierarchie.FullRowSelect = true;
			this.listViewHierarchie.HideSelection = false;
			this.listViewHierarchie.Columns.Add("Objekttyp", 150);
			this.listViewHierarchie.Columns.Add("Kontext", 150);
			this.listViewHierarchie.Columns.Add("Gewichtung", 80);
			this.listViewHierarchie.Columns.Add("Richtung", 70);
			this.listViewHierarchie.Location = new System.Drawing.Point(4, 4);
			this.listViewHierarchie.Size = new System.Drawing.Size(470, 200);

			labelObjekttyp.Text = "Objekttyp";
			labelObjekttyp.Location = new System.Drawing.Point(4, 214);
			labelObjekttyp.Size = new System.Drawing.Size(150, 15);
			this.comboBoxObjekttyp.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxObjekttyp.Location = new System.Drawing.Point(4, 230);
			this.comboBoxObjekttyp.Size = new System.Drawing.Size(150, 21);

			labelKontext.Text = "Kontext";
			labelKontext.Location = new System.Drawing.Point(160, 214);
			labelKontext.Size = new System.Drawing.Size(150, 15);
			this.comboBoxKontext.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxKontext.Location = new System.Drawing.Point(160, 230);
			this.comboBoxKontext.Size = new System.Drawing.Size(150, 21);

			labelGewicht.Text = "Gewichtung";
			labelGewicht.Location = new System.Drawing.Point(316, 214);
			labelGewicht.Size = new System.Drawing.Size(70, 15);
			this.numericUpDownGewicht.DecimalPlaces = 2;
			this.numericUpDownGewicht.Increment = 0.1M;
			this.numericUpDownGewicht.Maximum = 1M;
			this.numericUpDownGewicht.Value = 0.5M;
			this.numericUpDownGewicht.Location = new System.Drawing.Point(316, 230);
			this.numericUpDownGewicht.Size = new System.Drawing.Size(70, 20);

			labelRichtung.Text = "Richtung";
			labelRichtung.Location = new System.Drawing.Point(392, 214);
			labelRichtung.Size = new System.Drawing.Size(80, 15);
			this.comboBoxRichtung.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxRichtung.Items.AddRange(new object[] { "Down", "Up" });
			this.comboBoxRichtung.SelectedIndex = 0;
			this.comboBoxRichtung.Location = new System.Drawing.Point(392, 230);
			this.comboBoxRichtung.Size = new System.Drawing.Size(82, 21);

			this.buttonHinzufuegen.Text = "Hinzufügen";
			this.buttonHinzufuegen.Location = new System.Drawing.Point(4, 258);
			this.buttonHinzufuegen.Size = new System.Drawing.Size(90, 23);
			this.buttonHinzufuegen.Click += new EventHandler(this.buttonHinzufuegen_Click);

			this.buttonEntfernen.Text = "Entfernen";
			this.buttonEntfernen.Location = new System.Drawing.Point(100, 258);
			this.buttonEntfernen.Size = new System.Drawing.Size(90, 23);
			this.buttonEntfernen.Click += new EventHandler(this.buttonEntfernen_Click);

			labelRepraesentant.Text = "XRep-Repräsentant";
			labelRepraesentant.Location = new System.Drawing.Point(4, 296);
			labelRepraesentant.Size = new System.Drawing.Size(110, 15);
			this.comboBoxRepraesentant.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxRepraesentant.Items.AddRange(new object[] { "Pruning", "Merge-Tree", "Minimal-Matching-Tree" });
			this.comboBoxRepraesentant.Location = new System.Drawing.Point(120, 292);
			this.comboBoxRepraesentant.Size = new System.Drawing.Size(150, 21);
			this.comboBoxRepraesentant.SelectedIndexChanged += new EventHandler(this.control_Changed);

			this.buttonMethode.Text = "Clustermethode...";
			this.buttonMethode.Location = new System.Drawing.Point(354, 291);
			this.buttonMethode.Size = new System.Drawing.Size(120, 23);
			this.buttonMethode.Click += new EventHandler(this.buttonMethode_Click);

			this.Controls.AddRange(new Control[] { this.listViewHierarchie, labelObjekttyp, this.comboBoxObjekttyp,
				labelKontext, this.comboBoxKontext, labelGewicht, this.numericUpDownGewicht, labelRichtung,
				this.comboBoxRichtung, this.buttonHinzufuegen, this.buttonEntfernen, labelRepraesentant,
				this.comboBoxRepraesentant, this.buttonMethode });
			this.Name = "HierarchyContent";
			this.Size = new System.Drawing.Size(480, 320);
			this.ResumeLayout(false);
		}

		public HierarchyContent(HierarchicalMethodSettings parent) : base(parent)
		{
			InitializeComponent();

			_parent = parent;
			_settings = parent.Settings;

			CaptureDesiredSize();
		}

		protected override void OnInitUI(object sender, EventArgs e)
		{
			base.OnInitUI(sender, e);

			// The object type and context lists are rebuilt from the settings language on every
			// init, so repeated calls do not duplicate items.
			this.comboBoxObjekttyp.Items.Clear();
			foreach (IObjectTypeDefinition otd in _settings.Language.ObjectTypeDefinitions)
			{
				this.comboBoxObjekttyp.Items.Add(otd.Name);
			}
			this.comboBoxKontext.Items.Clear();
			foreach (IContext ctx in _settings.Language.Contexts)
			{
				this.comboBoxKontext.Items.Add(ctx.Name);
			}

			this.listViewHierarchie.Items.Clear();
			// Each stored entry becomes one row; ApplyChanges reads four columns back, so each
			// entry needs at least four strings.
			foreach (string[] entry in _settings.HierarchyList)
			{
				this.listViewHierarchie.Items.Add(new ListViewItem(entry));
			}

			int index = this.comboBoxRepraesentant.Items.IndexOf(_settings.UseAsRepresentative);
			// A stored representative that is not among the three items falls back to the first
			// one, Pruning.
			this.comboBoxRepraesentant.SelectedIndex = index < 0 ? 0 : index;

			base.UpdateUI();
		}

		public override bool ApplyChanges()
		{
			List<string[]> list = new List<string[]>();
			foreach (ListViewItem item in this.listViewHierarchie.Items)
			{
				// Only the first four columns are saved, in the order object type, context,
				// weight, direction.
				list.Add(new string[] { item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[3].Text });
			}
			_settings.HierarchyList = list;
			_settings.UseAsRepresentative = this.comboBoxRepraesentant.SelectedItem as string;

			return base.ApplyChanges();
		}

		private void buttonHinzufuegen_Click(object sender, EventArgs e)
		{
			if (this.comboBoxObjekttyp.SelectedItem == null || this.comboBoxKontext.SelectedItem == null)
			{
				MessageBox.Show("Bitte Objekttyp und Kontext auswählen", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// The weight is read back with Convert.ToDouble, so it is written in the current culture.
			this.listViewHierarchie.Items.Add(new ListViewItem(new string[] {
				(string)this.comboBoxObjekttyp.SelectedItem, (string)this.comboBoxKontext.SelectedItem,
				Convert.ToDouble(this.numericUpDownGewicht.Value).ToString(), (string)this.comboBoxRichtung.SelectedItem }));
			base.OnChange();
		}

		private void buttonEntfernen_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in this.listViewHierarchie.SelectedItems)
			{
				this.listViewHierarchie.Items.Remove(item);
			}
			base.OnChange();
		}

		/// <summary>
		/// Only the representative combo box is wired to this handler; the entry fields mark
		/// nothing as changed until a row is added.
		/// </summary>
		private void control_Changed(object sender, EventArgs e)
		{
			base.OnChange();
		}

		/// <summary>
		/// Keeps the entries made here and switches the dialog to the cluster method page.
		/// </summary>
		private void buttonMethode_Click(object sender, EventArgs e)
		{
			this.ApplyChanges();
			_parent.SetContent("Methode", null);
			_parent.Content.InitUI();
		}
	}
}
