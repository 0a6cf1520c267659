namespace LanguageEditor
{
	partial class ContentHierarchies
	{
		private System.ComponentModel.IContainer components;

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
			this.SuspendLayout();
			//
			// ContentHierarchyLevelSets
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "ContentHierarchyLevelSets";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
