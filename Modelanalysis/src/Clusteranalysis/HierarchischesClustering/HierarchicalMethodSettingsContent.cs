/*
 * Settings panel for the hierarchical method. It copies the stored Settings into its controls in
 * OnInitUI and writes them back in ApplyChanges. Every control change goes to base.OnChange. A
 * distance measure and a similarity measure are both kept; the checked radio button decides which
 * one is written and records it in ClusterRateUsed. CalculateHeterogenity reads ClusterRateUsed,
 * treating "Ähnlichkeit" as similarity and any other value as distance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Session.PlugIns;

using Modelanalysis.Clusteranalysis.Settings;
using BaseUI.GUI;




namespace Modelanalysis.Clusteranalysis.HierarchischesClustering
{
	/// <summary>
	/// Settings dialog for the hierarchical cluster method.
	/// </summary>
	internal class HierarchicalMethodSettingsContent : PlugInFriendlySettingsUserControl
	{

		#region Inhalt der Oberfläche (GUI)
		private System.ComponentModel.IContainer components;
		private GroupBox groupBoxMeasurement;
		private RadioButton radioButtonÄhnlichkeit;
		/// <summary>
		/// Shares groupBoxMeasurement with radioButtonÄhnlichkeit, so WinForms allows only one of
		/// the two to be checked; Ähnlichkeit starts checked.
		/// </summary>
		private RadioButton radioButtonDistanz;
		private ComboBox comboBoxBinary;
		private ComboBox comboBoxIntervall;
		private GroupBox groupBoxMethod;
		private Label labelLinkage;
		private ComboBox comboBoxLinkage;
		private GroupBox groupBoxView;
		private CheckBox checkBoxMatrix;
		private CheckBox checkBoxZuordnung;
        #endregion

        #region Variablen und Properties

		/// <summary>
		/// Taken from the parent in the constructor, read in OnInitUI and written in ApplyChanges.
		/// </summary>
		Settings.Settings _settings;
		#endregion

		#region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Methode zum Initialisieren des Formulars.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxMeasurement = new System.Windows.Forms.GroupBox();
			this.comboBoxBinary = new System.Windows.Forms.ComboBox();
			this.comboBoxIntervall = new System.Windows.Forms.ComboBox();
			this.radioButtonÄhnlichkeit = new System.Windows.Forms.RadioButton();
			this.radioButtonDistanz = new System.Windows.Forms.RadioButton();
			this.groupBoxMethod = new System.Windows.Forms.GroupBox();
			this.labelLinkage = new System.Windows.Forms.Label();
			this.comboBoxLinkage = new System.Windows.Forms.ComboBox();
			this.groupBoxView = new System.Windows.Forms.GroupBox();
			this.checkBoxZuordnung = new System.Windows.Forms.CheckBox();
			this.checkBoxMatrix = new System.Windows.Forms.CheckBox();
			this.groupBoxMeasurement.SuspendLayout();
			this.groupBoxMethod.SuspendLayout();
			this.groupBoxView.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxMeasurement
			// 
			this.groupBoxMeasurement.Controls.Add(this.comboBoxBinary);
			this.groupBoxMeasurement.Controls.Add(this.comboBoxIntervall);
			this.groupBoxMeasurement.Controls.Add(this.radioButtonÄhnlichkeit);
			this.groupBoxMeasurement.Controls.Add(this.radioButtonDistanz);
			this.groupBoxMeasurement.Location = new System.Drawing.Point(4, 4);
			this.groupBoxMeasurement.Name = "groupBoxMeasurement";
			this.groupBoxMeasurement.Size = new System.Drawing.Size(282, 85);
			this.groupBoxMeasurement.TabIndex = 0;
			this.groupBoxMeasurement.TabStop = false;
			this.groupBoxMeasurement.Text = "Distanz-/Ähnlichkeitsmaße";
			// 
			// comboBoxBinary
			// 
			this.comboBoxBinary.FormattingEnabled = true;
			this.comboBoxBinary.Items.AddRange(new object[] {
            "Tanimoto - Koeffizient",
            "Russel & Rao - Koeffizient"});
			this.comboBoxBinary.Location = new System.Drawing.Point(109, 54);
			this.comboBoxBinary.Name = "comboBoxBinary";
			this.comboBoxBinary.Size = new System.Drawing.Size(167, 21);
			this.comboBoxBinary.TabIndex = 3;
			this.comboBoxBinary.SelectedIndexChanged += new System.EventHandler(this.comboBoxBinary_SelectedIndexChanged);
			// 
			// comboBoxIntervall
			// 
			this.comboBoxIntervall.FormattingEnabled = true;
			this.comboBoxIntervall.Items.AddRange(new object[] {
            "Tanimoto-Distanz",
            "S-Graph Distanz",
            "Pfadbasierte Distanz"});
			this.comboBoxIntervall.Location = new System.Drawing.Point(109, 20);
			this.comboBoxIntervall.Name = "comboBoxIntervall";
			this.comboBoxIntervall.Size = new System.Drawing.Size(167, 21);
			this.comboBoxIntervall.TabIndex = 2;
			this.comboBoxIntervall.SelectedIndexChanged += new System.EventHandler(this.comboBoxIntervall_SelectedIndexChanged);
			// 
			// radioButtonÄhnlichkeit
			// 
			this.radioButtonÄhnlichkeit.AutoSize = true;
			this.radioButtonÄhnlichkeit.Checked = true;
			this.radioButtonÄhnlichkeit.Location = new System.Drawing.Point(7, 55);
			this.radioButtonÄhnlichkeit.Name = "radioButtonÄhnlichkeit";
			this.radioButtonÄhnlichkeit.Size = new System.Drawing.Size(77, 17);
			this.radioButtonÄhnlichkeit.TabIndex = 1;
			this.radioButtonÄhnlichkeit.TabStop = true;
			this.radioButtonÄhnlichkeit.Text = "Ähnlichkeit";
			this.radioButtonÄhnlichkeit.UseVisualStyleBackColor = true;
			this.radioButtonÄhnlichkeit.CheckedChanged += new System.EventHandler(this.radioButtonBinary_CheckedChanged);
			// 
			// radioButtonDistanz
			// 
			this.radioButtonDistanz.AutoSize = true;
			this.radioButtonDistanz.Location = new System.Drawing.Point(7, 20);
			this.radioButtonDistanz.Name = "radioButtonDistanz";
			this.radioButtonDistanz.Size = new System.Drawing.Size(60, 17);
			this.radioButtonDistanz.TabIndex = 0;
			this.radioButtonDistanz.Text = "Distanz";
			this.radioButtonDistanz.UseVisualStyleBackColor = true;
			this.radioButtonDistanz.CheckedChanged += new System.EventHandler(this.radioButtonIntervall_CheckedChanged);
			// 
			// groupBoxMethod
			// 
			this.groupBoxMethod.Controls.Add(this.labelLinkage);
			this.groupBoxMethod.Controls.Add(this.comboBoxLinkage);
			this.groupBoxMethod.Location = new System.Drawing.Point(4, 96);
			this.groupBoxMethod.Name = "groupBoxMethod";
			this.groupBoxMethod.Size = new System.Drawing.Size(282, 58);
			this.groupBoxMethod.TabIndex = 1;
			this.groupBoxMethod.TabStop = false;
			this.groupBoxMethod.Text = "Cluster-Methode";
			// 
			// labelLinkage
			// 
			this.labelLinkage.AutoSize = true;
			this.labelLinkage.Location = new System.Drawing.Point(7, 26);
			this.labelLinkage.Name = "labelLinkage";
			this.labelLinkage.Size = new System.Drawing.Size(92, 13);
			this.labelLinkage.TabIndex = 1;
			this.labelLinkage.Text = "Clusterverbindung";
			// 
			// comboBoxLinkage
			// 
			this.comboBoxLinkage.FormattingEnabled = true;
			this.comboBoxLinkage.Items.AddRange(new object[] {
            "Single - Linkage",
            "Average - Linkage",
            "Complete - Linkage",
            "Ward - Methode"});
			this.comboBoxLinkage.Location = new System.Drawing.Point(109, 23);
			this.comboBoxLinkage.Name = "comboBoxLinkage";
			this.comboBoxLinkage.Size = new System.Drawing.Size(167, 21);
			this.comboBoxLinkage.TabIndex = 0;
			this.comboBoxLinkage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLinkage_SelectedIndexChanged);
			// 
			// groupBoxView
			// 
			this.groupBoxView.Controls.Add(this.checkBoxZuordnung);
			this.groupBoxView.Controls.Add(this.checkBoxMatrix);
			this.groupBoxView.Location = new System.Drawing.Point(4, 160);
			this.groupBoxView.Name = "groupBoxView";
			this.groupBoxView.Size = new System.Drawing.Size(282, 71);
			this.groupBoxView.TabIndex = 2;
			this.groupBoxView.TabStop = false;
			this.groupBoxView.Text = "Ausgabe";
			// 
			// checkBoxZuordnung
			// 
			this.checkBoxZuordnung.AutoSize = true;
			this.checkBoxZuordnung.Checked = true;
			this.checkBoxZuordnung.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxZuordnung.Location = new System.Drawing.Point(10, 44);
			this.checkBoxZuordnung.Name = "checkBoxZuordnung";
			this.checkBoxZuordnung.Size = new System.Drawing.Size(126, 17);
			this.checkBoxZuordnung.TabIndex = 2;
			this.checkBoxZuordnung.Text = "Zuordnungsübersicht";
			this.checkBoxZuordnung.UseVisualStyleBackColor = true;
			this.checkBoxZuordnung.CheckedChanged += new System.EventHandler(this.checkBoxZuordnung_CheckedChanged);
			// 
			// checkBoxMatrix
			// 
			this.checkBoxMatrix.AutoSize = true;
			this.checkBoxMatrix.Location = new System.Drawing.Point(10, 21);
			this.checkBoxMatrix.Name = "checkBoxMatrix";
			this.checkBoxMatrix.Size = new System.Drawing.Size(153, 17);
			this.checkBoxMatrix.TabIndex = 1;
			this.checkBoxMatrix.Text = "Distanz-/Ähnlichkeitsmatrix";
			this.checkBoxMatrix.UseVisualStyleBackColor = true;
			this.checkBoxMatrix.CheckedChanged += new System.EventHandler(this.checkBoxMatrix_CheckedChanged);
			// 
			// HierarchicalMethodSettingsContent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxView);
			this.Controls.Add(this.groupBoxMethod);
			this.Controls.Add(this.groupBoxMeasurement);
			this.Name = "HierarchicalMethodSettingsContent";
			this.Size = new System.Drawing.Size(289, 238);
			this.groupBoxMeasurement.ResumeLayout(false);
			this.groupBoxMeasurement.PerformLayout();
			this.groupBoxMethod.ResumeLayout(false);
			this.groupBoxMethod.PerformLayout();
			this.groupBoxView.ResumeLayout(false);
			this.groupBoxView.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Konstruktoren

		/// <summary>
		/// Passes a null form to the base and skips InitializeComponent, so every control field
		/// stays null on this path.
		/// </summary>
		private HierarchicalMethodSettingsContent() : base((PlugInFriendlySettingsForm)null) { }

		public HierarchicalMethodSettingsContent(HierarchicalMethodSettings parent) : base(parent)
		{
			// Initialisiere die GUI
			InitializeComponent();

			_settings = parent.Settings;

			// Ermittle die gewünschte Größe des Formulars
			CaptureDesiredSize();

		}
		#endregion
        
        #region Setting gewählter Eigenschaften

		/// <summary>
		/// Initialisiert die UI-Steuerelemente
		/// </summary>
		protected override void OnInitUI(object sender, EventArgs e)
		{
			// Basisinitialisierung
			base.OnInitUI(sender, e);

			// Setze die entsprechenden Auswahlen
			if (_settings.ClusterDistaceRate != null)
			{
				this.comboBoxIntervall.SelectedItem = _settings.ClusterDistaceRate;
				// Checking Distanz also unchecks Ähnlichkeit, because both are in the same group
				// box.
				this.radioButtonDistanz.Checked = true;
			}
			else
			{
				// If no distance measure is stored, the first entry, "Tanimoto-Distanz", is
				// preselected.
				this.comboBoxIntervall.SelectedIndex = 0;
			}
			// Setze die entsprechenden Auswahlen
			if (_settings.ClusterSimilarityRate != null)
			{
				// Runs after the distance branch; when both rates are stored, the button of the
				// rate last used ends up checked.
				this.comboBoxBinary.SelectedItem = _settings.ClusterSimilarityRate;
				if (_settings.ClusterDistaceRate == null || _settings.ClusterRateUsed != "Distanz")
					this.radioButtonÄhnlichkeit.Checked = true;
			}
			else
			{
				this.comboBoxBinary.SelectedIndex = 0;
			}
			// Setze die entsprechenden Auswahlen
			if (_settings.ClusterMethod != null)
			{
				this.comboBoxLinkage.SelectedItem = _settings.ClusterMethod;
			}
			else
			{
				// If no linkage is stored, "Single - Linkage" is preselected.
				this.comboBoxLinkage.SelectedIndex = 0;
			}
			// Setze die entsprechenden Checkbuttons
			if (_settings.ShowDistanceMatrix)
			{
				this.checkBoxMatrix.Checked = true;
			}

			if (_settings.ShowZuordnung)
			{
				this.checkBoxZuordnung.Checked = true;
			}

			// The assignments above fire the SelectedIndexChanged and CheckedChanged handlers
			// below, so OnChange has already been called by this point.
			base.UpdateUI();
		}

		/// <summary>
		/// Wird aufgerufen, wenn UpdateUI Control das Update-Ereignis empfängt
		/// </summary>		
		protected override void OnUpdateUI(object sender, EventArgs e)
		{
			base.OnUpdateUI(sender, e);
		}

		/// <summary>
		/// Prüft ob gültige Eingaben gemacht wurden
		/// </summary>        
		public override bool ValidInput()
		{
			return base.ValidInput();
		}

		/// <summary>
		/// Wendet die Änderungen an
		/// </summary>        
		public override bool ApplyChanges()
		{
			// Setze die Aktuellen Settings des Dialogs
			// Welchen Wert verwenden wir?
			if (this.radioButtonÄhnlichkeit.Checked)
			{
				// Only the measure behind the checked button is written. The other stored measure
				// is kept, and OnInitUI uses it to preselect its combo box next time. "as string"
				// yields null when nothing is selected.
				_settings.ClusterSimilarityRate = this.comboBoxBinary.SelectedItem as string;
				_settings.ClusterRateUsed = "Ähnlichkeit";
			}

			// Welchen Wert verwenden wir?
			if (this.radioButtonDistanz.Checked)
			{
				_settings.ClusterDistaceRate = (string)this.comboBoxIntervall.SelectedItem;
				// Written after the similarity branch, but the radio buttons are exclusive, so
				// only one of the two branches runs.
				_settings.ClusterRateUsed = "Distanz";
			}
				
			_settings.ClusterMethod = (string)this.comboBoxLinkage.SelectedItem;


			// Sollen weitere Ergebnisse angezeigt werden?
			if (this.checkBoxMatrix.Checked)
			{
				// Both flags mirror their check box, so a cleared box stores false.
				_settings.ShowDistanceMatrix = true;
			}
			else
			{
				_settings.ShowDistanceMatrix = false;
			}

			if (this.checkBoxZuordnung.Checked)
			{
				_settings.ShowZuordnung = true;
			}
			else
			{
				_settings.ShowZuordnung = false;
			}

			// The result of the base class decides whether applying succeeds.
			return base.ApplyChanges();
		}        
        #endregion

		#region Methoden für die Trigger-Ereignisse der Controls
		private void comboBoxIntervall_SelectedIndexChanged(object sender, EventArgs e)
		{
			base.OnChange();
		}

		private void comboBoxBinary_SelectedIndexChanged(object sender, EventArgs e)
		{
			base.OnChange();
		}
		
		private void comboBoxLinkage_SelectedIndexChanged(object sender, EventArgs e)
		{
			base.OnChange();
		}

		private void checkBoxDendrogramm_CheckedChanged(object sender, EventArgs e)
		{
			base.OnChange();
		}

		private void checkBoxMatrix_CheckedChanged(object sender, EventArgs e)
		{
			base.OnChange();
		}

		private void checkBoxZuordnung_CheckedChanged(object sender, EventArgs e)
		{
			base.OnChange();
		}				
		#endregion

		/// <summary>
		/// Wired to radioButtonDistanz. Switching the measure unchecks one button and checks the
		/// other, so this handler and radioButtonBinary_CheckedChanged together call OnChange
		/// twice.
		/// </summary>
		private void radioButtonIntervall_CheckedChanged(object sender, EventArgs e)
		{
			base.OnChange();
		}

		/// <summary>
		/// Wired to radioButtonÄhnlichkeit.
		/// </summary>
		private void radioButtonBinary_CheckedChanged(object sender, EventArgs e)
		{
			base.OnChange();
		}
	}
}
