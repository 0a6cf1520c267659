using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Configuration.TermEditor.Templates
{
	partial class ContentTermTree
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
			this.groupBoxTree = new System.Windows.Forms.GroupBox();
			this.treeViewTree = new System.Windows.Forms.TreeView();
			this.toolStripTree = new System.Windows.Forms.ToolStrip();
			this.groupBoxTree.SuspendLayout();
			this.SuspendLayout();
			this.groupBoxTree.Controls.Add(this.treeViewTree);
			this.groupBoxTree.Controls.Add(this.toolStripTree);
			this.groupBoxTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTree.Location = new System.Drawing.Point(0, 0);
			this.groupBoxTree.Name = "groupBoxTree";
			this.groupBoxTree.Size = new System.Drawing.Size(256, 256);
			this.groupBoxTree.TabIndex = 0;
			this.groupBoxTree.TabStop = false;
			this.groupBoxTree.Text = "Baumdarstellung";
			this.treeViewTree.AllowDrop = true;
			this.treeViewTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewTree.LabelEdit = true;
			this.treeViewTree.Location = new System.Drawing.Point(3, 41);
			this.treeViewTree.Name = "treeViewTree";
			this.treeViewTree.Size = new System.Drawing.Size(250, 212);
			this.treeViewTree.TabIndex = 1;
			this.toolStripTree.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripTree.Location = new System.Drawing.Point(3, 16);
			this.toolStripTree.Name = "toolStripTree";
			this.toolStripTree.Size = new System.Drawing.Size(250, 25);
			this.toolStripTree.TabIndex = 0;
			this.toolStripTree.Text = "toolStripTree";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBoxTree);
			this.Name = "ContentTermTree";
			this.groupBoxTree.ResumeLayout(false);
			this.groupBoxTree.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private GroupBox groupBoxTree;
		private TreeView treeViewTree;
		private ToolStrip toolStripTree;
	}
}
