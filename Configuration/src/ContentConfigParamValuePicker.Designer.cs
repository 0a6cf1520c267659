using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Configuration
{
	partial class ContentConfigParamValuePicker
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxCPTs = new System.Windows.Forms.GroupBox();
			this.comboBoxCPTs = new System.Windows.Forms.ComboBox();
			this.groupBoxCPs = new System.Windows.Forms.GroupBox();
			this.comboBoxCPs = new System.Windows.Forms.ComboBox();
			this.groupBoxCPVs = new System.Windows.Forms.GroupBox();
			this.listViewCPVs = new System.Windows.Forms.ListView();
			this.groupBoxCPTs.SuspendLayout();
			this.groupBoxCPs.SuspendLayout();
			this.groupBoxCPVs.SuspendLayout();
			this.SuspendLayout();
			this.groupBoxCPTs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxCPTs.Controls.Add(this.comboBoxCPTs);
			this.groupBoxCPTs.Location = new System.Drawing.Point(0, 0);
			this.groupBoxCPTs.Name = "groupBoxCPTs";
			this.groupBoxCPTs.Size = new System.Drawing.Size(256, 46);
			this.groupBoxCPTs.TabIndex = 0;
			this.groupBoxCPTs.TabStop = false;
			this.groupBoxCPTs.Text = "Typen";
			this.comboBoxCPTs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxCPTs.FormattingEnabled = true;
			this.comboBoxCPTs.Location = new System.Drawing.Point(6, 19);
			this.comboBoxCPTs.Name = "comboBoxCPTs";
			this.comboBoxCPTs.Size = new System.Drawing.Size(244, 21);
			this.comboBoxCPTs.TabIndex = 0;
			this.groupBoxCPs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxCPs.Controls.Add(this.comboBoxCPs);
			this.groupBoxCPs.Location = new System.Drawing.Point(0, 52);
			this.groupBoxCPs.Name = "groupBoxCPs";
			this.groupBoxCPs.Size = new System.Drawing.Size(256, 46);
			this.groupBoxCPs.TabIndex = 1;
			this.groupBoxCPs.TabStop = false;
			this.groupBoxCPs.Text = "Konfigurationsparameter";
			this.comboBoxCPs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxCPs.FormattingEnabled = true;
			this.comboBoxCPs.Location = new System.Drawing.Point(6, 19);
			this.comboBoxCPs.Name = "comboBoxCPs";
			this.comboBoxCPs.Size = new System.Drawing.Size(244, 21);
			this.comboBoxCPs.TabIndex = 0;
			this.groupBoxCPVs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxCPVs.Controls.Add(this.listViewCPVs);
			this.groupBoxCPVs.Location = new System.Drawing.Point(0, 104);
			this.groupBoxCPVs.Name = "groupBoxCPVs";
			this.groupBoxCPVs.Size = new System.Drawing.Size(256, 152);
			this.groupBoxCPVs.TabIndex = 2;
			this.groupBoxCPVs.TabStop = false;
			this.groupBoxCPVs.Text = "Ausprägungen";
			this.listViewCPVs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listViewCPVs.Location = new System.Drawing.Point(6, 19);
			this.listViewCPVs.Name = "listViewCPVs";
			this.listViewCPVs.Size = new System.Drawing.Size(244, 127);
			this.listViewCPVs.TabIndex = 0;
			this.listViewCPVs.UseCompatibleStateImageBehavior = false;
			this.listViewCPVs.View = System.Windows.Forms.View.SmallIcon;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBoxCPVs);
			this.Controls.Add(this.groupBoxCPs);
			this.Controls.Add(this.groupBoxCPTs);
			this.Name = "ContentConfigParamValuePicker";
			this.groupBoxCPTs.ResumeLayout(false);
			this.groupBoxCPs.ResumeLayout(false);
			this.groupBoxCPVs.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private GroupBox groupBoxCPTs;
		private ComboBox comboBoxCPTs;
		private GroupBox groupBoxCPs;
		private ComboBox comboBoxCPs;
		private GroupBox groupBoxCPVs;
		private ListView listViewCPVs;

	}
}
