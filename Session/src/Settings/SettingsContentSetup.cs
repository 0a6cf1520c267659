/*
 * Lets the user choose where settings are stored: a local file or the registry, each either for
 * the current user or for all users (the local machine). OnInitUI maps the current DataLocation
 * onto a top-level radio button and a sub-option button, and OnUpdateUI enables only the selected
 * option's panel. ValidInput requires a consistent pair. ApplyChanges clears the old store if the
 * choice changed, creates the chosen one, and rewrites every entry into it.
 */
namespace Session.Settings
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using BaseGeneric.Settings;
	
	public class SettingsContentSetup : SettingsContentBase
	{
		#region Private Members
		private IContainer components;
		private GroupBox groupBoxSetupDataLocation;
		private Panel panelRegistry;
		private RadioButton radioButtonRegistryCurrentUser;
		private RadioButton radioButtonRegistryAllUsers;
		private Panel panelLocalFile;
		private RadioButton radioButtonLocalFileCurrentUser;
		private RadioButton radioButtonLocalFileAllUsers;
		private RadioButton radioButtonRegistry;
		private RadioButton radioButtonLocalFile;
		#endregion
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxSetupDataLocation = new System.Windows.Forms.GroupBox();
			this.panelRegistry = new System.Windows.Forms.Panel();
			this.radioButtonRegistryCurrentUser = new System.Windows.Forms.RadioButton();
			this.radioButtonRegistryAllUsers = new System.Windows.Forms.RadioButton();
			this.panelLocalFile = new System.Windows.Forms.Panel();
			this.radioButtonLocalFileCurrentUser = new System.Windows.Forms.RadioButton();
			this.radioButtonLocalFileAllUsers = new System.Windows.Forms.RadioButton();
			this.radioButtonRegistry = new System.Windows.Forms.RadioButton();
			this.radioButtonLocalFile = new System.Windows.Forms.RadioButton();
			this.groupBoxSetupDataLocation.SuspendLayout();
			this.panelRegistry.SuspendLayout();
			this.panelLocalFile.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxSetupDataLocation
			// 
			this.groupBoxSetupDataLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxSetupDataLocation.Controls.Add(this.panelRegistry);
			this.groupBoxSetupDataLocation.Controls.Add(this.panelLocalFile);
			this.groupBoxSetupDataLocation.Controls.Add(this.radioButtonRegistry);
			this.groupBoxSetupDataLocation.Controls.Add(this.radioButtonLocalFile);
			this.groupBoxSetupDataLocation.Location = new System.Drawing.Point(3, 3);
			this.groupBoxSetupDataLocation.Name = "groupBoxSetupDataLocation";
			this.groupBoxSetupDataLocation.Size = new System.Drawing.Size(378, 166);
			this.groupBoxSetupDataLocation.TabIndex = 1;
			this.groupBoxSetupDataLocation.TabStop = false;
			this.groupBoxSetupDataLocation.Text = "Datenhaltung der Einstellungsdaten...";
			// 
			// panelRegistry
			// 
			this.panelRegistry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panelRegistry.Controls.Add(this.radioButtonRegistryCurrentUser);
			this.panelRegistry.Controls.Add(this.radioButtonRegistryAllUsers);
			this.panelRegistry.Location = new System.Drawing.Point(25, 117);
			this.panelRegistry.Name = "panelRegistry";
			this.panelRegistry.Size = new System.Drawing.Size(350, 46);
			this.panelRegistry.TabIndex = 3;
			// 
			// radioButtonRegistryCurrentUser
			// 
			this.radioButtonRegistryCurrentUser.AutoSize = true;
			this.radioButtonRegistryCurrentUser.Location = new System.Drawing.Point(3, 3);
			this.radioButtonRegistryCurrentUser.Name = "radioButtonRegistryCurrentUser";
			this.radioButtonRegistryCurrentUser.Size = new System.Drawing.Size(294, 17);
			this.radioButtonRegistryCurrentUser.TabIndex = 0;
			this.radioButtonRegistryCurrentUser.TabStop = true;
			this.radioButtonRegistryCurrentUser.Text = "Individueller Eintrag für den aktuellen Windows-Benutzer.";
			this.radioButtonRegistryCurrentUser.UseVisualStyleBackColor = true;
			// 
			// radioButtonRegistryAllUsers
			// 
			this.radioButtonRegistryAllUsers.AutoSize = true;
			this.radioButtonRegistryAllUsers.Location = new System.Drawing.Point(3, 26);
			this.radioButtonRegistryAllUsers.Name = "radioButtonRegistryAllUsers";
			this.radioButtonRegistryAllUsers.Size = new System.Drawing.Size(205, 17);
			this.radioButtonRegistryAllUsers.TabIndex = 1;
			this.radioButtonRegistryAllUsers.TabStop = true;
			this.radioButtonRegistryAllUsers.Text = "Ein Eintrag für alle Windows-Benutzer.";
			this.radioButtonRegistryAllUsers.UseVisualStyleBackColor = true;
			// 
			// panelLocalFile
			// 
			this.panelLocalFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panelLocalFile.Controls.Add(this.radioButtonLocalFileCurrentUser);
			this.panelLocalFile.Controls.Add(this.radioButtonLocalFileAllUsers);
			this.panelLocalFile.Location = new System.Drawing.Point(25, 42);
			this.panelLocalFile.Name = "panelLocalFile";
			this.panelLocalFile.Size = new System.Drawing.Size(350, 46);
			this.panelLocalFile.TabIndex = 2;
			// 
			// radioButtonLocalFileCurrentUser
			// 
			this.radioButtonLocalFileCurrentUser.AutoSize = true;
			this.radioButtonLocalFileCurrentUser.Location = new System.Drawing.Point(3, 3);
			this.radioButtonLocalFileCurrentUser.Name = "radioButtonLocalFileCurrentUser";
			this.radioButtonLocalFileCurrentUser.Size = new System.Drawing.Size(283, 17);
			this.radioButtonLocalFileCurrentUser.TabIndex = 0;
			this.radioButtonLocalFileCurrentUser.TabStop = true;
			this.radioButtonLocalFileCurrentUser.Text = "Individuelle Datei für den aktuellen Windows-Benutzer.";
			this.radioButtonLocalFileCurrentUser.UseVisualStyleBackColor = true;
			// 
			// radioButtonLocalFileAllUsers
			// 
			this.radioButtonLocalFileAllUsers.AutoSize = true;
			this.radioButtonLocalFileAllUsers.Location = new System.Drawing.Point(3, 26);
			this.radioButtonLocalFileAllUsers.Name = "radioButtonLocalFileAllUsers";
			this.radioButtonLocalFileAllUsers.Size = new System.Drawing.Size(257, 17);
			this.radioButtonLocalFileAllUsers.TabIndex = 1;
			this.radioButtonLocalFileAllUsers.TabStop = true;
			this.radioButtonLocalFileAllUsers.Text = "Eine Einstellungsdatei für alle Windows-Benutzer.";
			this.radioButtonLocalFileAllUsers.UseVisualStyleBackColor = true;
			// 
			// radioButtonRegistry
			// 
			this.radioButtonRegistry.AutoSize = true;
			this.radioButtonRegistry.Location = new System.Drawing.Point(6, 94);
			this.radioButtonRegistry.Name = "radioButtonRegistry";
			this.radioButtonRegistry.Size = new System.Drawing.Size(101, 17);
			this.radioButtonRegistry.TabIndex = 1;
			this.radioButtonRegistry.TabStop = true;
			this.radioButtonRegistry.Text = "...in der Registry";
			this.radioButtonRegistry.UseVisualStyleBackColor = true;
			// 
			// radioButtonLocalFile
			// 
			this.radioButtonLocalFile.AutoSize = true;
			this.radioButtonLocalFile.Location = new System.Drawing.Point(6, 19);
			this.radioButtonLocalFile.Name = "radioButtonLocalFile";
			this.radioButtonLocalFile.Size = new System.Drawing.Size(141, 17);
			this.radioButtonLocalFile.TabIndex = 0;
			this.radioButtonLocalFile.TabStop = true;
			this.radioButtonLocalFile.Text = "...im lokalen Dateisystem";
			this.radioButtonLocalFile.UseVisualStyleBackColor = true;
			// 
			// SettingsContentSetup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBoxSetupDataLocation);
			this.Name = "SettingsContentSetup";
			this.Size = new System.Drawing.Size(384, 172);
			this.groupBoxSetupDataLocation.ResumeLayout(false);
			this.groupBoxSetupDataLocation.PerformLayout();
			this.panelRegistry.ResumeLayout(false);
			this.panelRegistry.PerformLayout();
			this.panelLocalFile.ResumeLayout(false);
			this.panelLocalFile.PerformLayout();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Initializes a new instance of the <see cref="SettingsContentSetup"/> class.
		/// </summary>
		public SettingsContentSetup(SettingsContent owner)
			: base(owner)
		{
			this.InitializeComponent();
			CaptureDesiredSize();
		}
		
		/// <summary>
		/// Each known location checks exactly one top-level button and one sub-option button. For
		/// any other value, such as NONE, nothing is checked and both panels end up disabled.
		/// </summary>
		protected override void OnInitUI(object sender, EventArgs e)
		{
			// update data location radio buttons
			this.radioButtonLocalFile.Checked = _settings.DataLocation == BaseGeneric.Settings.Settings.Location.FILE_CURRENT_USER || _settings.DataLocation == BaseGeneric.Settings.Settings.Location.FILE_LOCAL_MACHINE;
			this.radioButtonRegistry.Checked = _settings.DataLocation == BaseGeneric.Settings.Settings.Location.REGISTRY_CURRENT_USER || _settings.DataLocation == BaseGeneric.Settings.Settings.Location.REGISTRY_LOCAL_MACHINE;
			this.radioButtonLocalFileCurrentUser.Checked = _settings.DataLocation == BaseGeneric.Settings.Settings.Location.FILE_CURRENT_USER;
			this.radioButtonLocalFileAllUsers.Checked = _settings.DataLocation == BaseGeneric.Settings.Settings.Location.FILE_LOCAL_MACHINE;
			this.radioButtonRegistryCurrentUser.Checked = _settings.DataLocation == BaseGeneric.Settings.Settings.Location.REGISTRY_CURRENT_USER;
			this.radioButtonRegistryAllUsers.Checked = _settings.DataLocation == BaseGeneric.Settings.Settings.Location.REGISTRY_LOCAL_MACHINE;
			
			// enable/disable panels
			this.panelLocalFile.Enabled = this.radioButtonLocalFile.Checked;
			this.panelRegistry.Enabled = this.radioButtonRegistry.Checked;
		}
		
		/// <summary>
		/// Keeps only the selected option's panel enabled; a disabled panel keeps its sub-option
		/// check.
		/// </summary>
		protected override void OnUpdateUI(object sender, EventArgs e)
		{
			// enable/disable panels
			this.panelLocalFile.Enabled = this.radioButtonLocalFile.Checked;
			this.panelRegistry.Enabled = this.radioButtonRegistry.Checked;
		}
		
		/// <summary>
		/// The two sub-option panels are separate radio groups, so a sub-option button can stay
		/// checked under the unselected option. Example: Registry selected with only
		/// LocalFileCurrentUser checked gives false, because no pair matches.
		/// </summary>
		public override bool ValidInput()
		{
			bool result = false;
			
			// at least on radio button must be checked
			result |= this.radioButtonLocalFile.Checked && this.radioButtonLocalFileCurrentUser.Checked;
			result |= this.radioButtonLocalFile.Checked && this.radioButtonLocalFileAllUsers.Checked;
			result |= this.radioButtonRegistry.Checked && this.radioButtonRegistryCurrentUser.Checked;
			result |= this.radioButtonRegistry.Checked && this.radioButtonRegistryAllUsers.Checked;
			
			return base.ValidInput() && result;
		}
		
		/// <summary>
		/// Example: the store is FILE_CURRENT_USER and the user picks Registry with all users, so
		/// ClearFileCurrentUser runs, then CreateRegLocalMachine. If the choice is unchanged,
		/// nothing is cleared, but the create call still runs.
		/// </summary>
		public override bool ApplyChanges()
		{
			if (!this.ValidInput()) {
				return false;
			}
			
			if (_settings.DataLocation == BaseGeneric.Settings.Settings.Location.FILE_CURRENT_USER && (!this.radioButtonLocalFile.Checked || !this.radioButtonLocalFileCurrentUser.Checked)) {
				_settings.ClearFileCurrentUser();
			} else if (_settings.DataLocation == BaseGeneric.Settings.Settings.Location.FILE_LOCAL_MACHINE && (!this.radioButtonLocalFile.Checked || !this.radioButtonLocalFileAllUsers.Checked)) {
				_settings.ClearFileLocalMachine();
			} else if (_settings.DataLocation == BaseGeneric.Settings.Settings.Location.REGISTRY_CURRENT_USER && (!this.radioButtonRegistry.Checked || !this.radioButtonRegistryCurrentUser.Checked)) {
				_settings.ClearRegCurrentUser();
			} else if (_settings.DataLocation == BaseGeneric.Settings.Settings.Location.REGISTRY_LOCAL_MACHINE && (!this.radioButtonRegistry.Checked || !this.radioButtonRegistryAllUsers.Checked)) {
				_settings.ClearRegLocalMachine();
			}
			// ValidInput has passed and each panel's buttons exclude each other, so exactly one
			// create call runs here.
			if (this.radioButtonLocalFile.Checked) {
				if (this.radioButtonLocalFileCurrentUser.Checked) {
					_settings.CreateFileCurrentUser();
				} else if (this.radioButtonLocalFileAllUsers.Checked) {
					_settings.CreateFileLocalMachine();
				}
			} else if (this.radioButtonRegistry.Checked) {
				if (this.radioButtonRegistryCurrentUser.Checked) {
					_settings.CreateRegCurrentUser();
				} else if (this.radioButtonRegistryAllUsers.Checked) {
					_settings.CreateRegLocalMachine();
				}
			}
			
			// flush new data location; all entries are written, as the new store is empty
			if (_settings.DetermineDataLocation() != BaseGeneric.Settings.Settings.Location.NONE) {
				_settings.SetAllDirty();
				_settings.Flush();
			}
			
			return base.ApplyChanges();
		}
	}
}
