using System.Windows.Forms;

namespace LanguageEditor
{
    partial class ContentAttributeTypes
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainerMain;
        private SplitContainer splitContainerTargets;
        private SplitContainer splitContainerATATGs;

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
            this.splitContainerMain = new SplitContainer();
            this.splitContainerTargets = new SplitContainer();
            this.splitContainerATATGs = new SplitContainer();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.splitContainerTargets.SuspendLayout();
            this.splitContainerATATGs.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = DockStyle.Fill;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.splitContainerATATGs);
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerTargets);
            this.splitContainerMain.Size = new System.Drawing.Size(384, 384);
            this.splitContainerMain.SplitterDistance = 144;
            this.splitContainerMain.TabIndex = 0;
            // 
            // splitContainerTargets
            // 
            this.splitContainerTargets.Dock = DockStyle.Fill;
            this.splitContainerTargets.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTargets.Name = "splitContainerTargets";
            this.splitContainerTargets.Orientation = Orientation.Horizontal;
            this.splitContainerTargets.Size = new System.Drawing.Size(236, 384);
            this.splitContainerTargets.SplitterDistance = 144;
            this.splitContainerTargets.TabIndex = 0;
            // 
            // splitContainerATATGs
            // 
            this.splitContainerATATGs.Dock = DockStyle.Fill;
            this.splitContainerATATGs.Location = new System.Drawing.Point(0, 0);
            this.splitContainerATATGs.Name = "splitContainerATATGs";
            this.splitContainerATATGs.Orientation = Orientation.Horizontal;
            this.splitContainerATATGs.Size = new System.Drawing.Size(144, 384);
            this.splitContainerATATGs.SplitterDistance = 206;
            this.splitContainerATATGs.TabIndex = 0;
            // 
            // ContentAttributeTypes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.splitContainerMain);
            this.Name = "ContentAttributeTypesAndGroups";
            this.Size = new System.Drawing.Size(384, 384);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainerTargets.ResumeLayout(false);
            this.splitContainerATATGs.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
