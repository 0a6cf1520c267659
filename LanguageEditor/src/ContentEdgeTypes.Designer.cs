namespace LanguageEditor
{
	partial class ContentEdgeTypes
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitContainerMain;
		private System.Windows.Forms.SplitContainer splitContainerETs;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.splitContainerETs = new System.Windows.Forms.SplitContainer();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.splitContainerETs.SuspendLayout();
			this.SuspendLayout();
			//
			// splitContainerMain
			//
			this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
			this.splitContainerMain.Name = "splitContainerMain";
			//
			// splitContainerMain.Panel1
			//
			this.splitContainerMain.Panel1.Controls.Add(this.splitContainerETs);
			this.splitContainerMain.Size = new System.Drawing.Size(384, 384);
			this.splitContainerMain.SplitterDistance = 144;
			this.splitContainerMain.TabIndex = 0;
			//
			// splitContainerETs
			//
			this.splitContainerETs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerETs.Location = new System.Drawing.Point(0, 0);
			this.splitContainerETs.Name = "splitContainerETs";
			this.splitContainerETs.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainerETs.Size = new System.Drawing.Size(144, 384);
			this.splitContainerETs.SplitterDistance = 206;
			this.splitContainerETs.TabIndex = 0;
			//
			// ContentEdgeTypes
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.splitContainerMain);
			this.Name = "ContentEdgeTypes";
			this.Size = new System.Drawing.Size(384, 384);
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.ResumeLayout(false);
			this.splitContainerETs.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
