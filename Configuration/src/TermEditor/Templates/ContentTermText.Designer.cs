using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Configuration.TermEditor.Templates
{
	partial class ContentTermText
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
			this.groupBoxText = new System.Windows.Forms.GroupBox();
			this.textBoxText = new System.Windows.Forms.TextBox();
			this.toolStripText = new System.Windows.Forms.ToolStrip();
			this.groupBoxText.SuspendLayout();
			this.SuspendLayout();
			this.groupBoxText.Controls.Add(this.textBoxText);
			this.groupBoxText.Controls.Add(this.toolStripText);
			this.groupBoxText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxText.Location = new System.Drawing.Point(0, 0);
			this.groupBoxText.Name = "groupBoxText";
			this.groupBoxText.Size = new System.Drawing.Size(256, 256);
			this.groupBoxText.TabIndex = 0;
			this.groupBoxText.TabStop = false;
			this.groupBoxText.Text = "Textdarstellung";
			this.textBoxText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxText.Location = new System.Drawing.Point(3, 41);
			this.textBoxText.Multiline = true;
			this.textBoxText.Name = "textBoxText";
			this.textBoxText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxText.Size = new System.Drawing.Size(250, 212);
			this.textBoxText.TabIndex = 1;
			this.toolStripText.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripText.Location = new System.Drawing.Point(3, 16);
			this.toolStripText.Name = "toolStripText";
			this.toolStripText.Size = new System.Drawing.Size(250, 25);
			this.toolStripText.TabIndex = 0;
			this.toolStripText.Text = "toolStripText";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBoxText);
			this.Name = "ContentTermText";
			this.groupBoxText.ResumeLayout(false);
			this.groupBoxText.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private GroupBox groupBoxText;
		private TextBox textBoxText;
		private ToolStrip toolStripText;
	}
}
