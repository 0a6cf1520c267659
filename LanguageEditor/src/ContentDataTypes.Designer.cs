namespace LanguageEditor
{
  partial class ContentDataTypes
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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
      this.splitContainerMain = new System.Windows.Forms.SplitContainer();
      this.splitContainerDTs = new System.Windows.Forms.SplitContainer();
      this.splitContainerMain.Panel1.SuspendLayout();
      this.splitContainerMain.SuspendLayout();
      this.splitContainerDTs.SuspendLayout();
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
      this.splitContainerMain.Panel1.Controls.Add(this.splitContainerDTs);
      this.splitContainerMain.Size = new System.Drawing.Size(384, 384);
      this.splitContainerMain.SplitterDistance = 144;
      this.splitContainerMain.TabIndex = 0;
      // 
      // splitContainerDTs
      // 
      this.splitContainerDTs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerDTs.Location = new System.Drawing.Point(0, 0);
      this.splitContainerDTs.Name = "splitContainerDTs";
      this.splitContainerDTs.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.splitContainerDTs.Size = new System.Drawing.Size(144, 384);
      this.splitContainerDTs.SplitterDistance = 206;
      this.splitContainerDTs.TabIndex = 0;
      // 
      // ContentDataTypes
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.splitContainerMain);
      this.Name = "ContentDataTypes";
      this.Size = new System.Drawing.Size(384, 384);
      this.splitContainerMain.Panel1.ResumeLayout(false);
      this.splitContainerMain.ResumeLayout(false);
      this.splitContainerDTs.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.SplitContainer splitContainerMain;
    private System.Windows.Forms.SplitContainer splitContainerDTs;
  }
}
