namespace CommunityPlugin.Fenster
{
	partial class Argumente
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.RichTextBox argrichTextBox;

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Argumente));
			this.argrichTextBox = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// argrichTextBox
			// 
			this.argrichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.argrichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.argrichTextBox.Location = new System.Drawing.Point(13, 13);
			this.argrichTextBox.Name = "argrichTextBox";
			this.argrichTextBox.ReadOnly = true;
			this.argrichTextBox.Size = new System.Drawing.Size(607, 428);
			this.argrichTextBox.TabIndex = 0;
			this.argrichTextBox.Text = "";
			// 
			// Argumente
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(632, 453);
			this.Controls.Add(this.argrichTextBox);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(800, 600);
			this.Name = "Argumente";
			this.Text = "Argumente";
			this.ResumeLayout(false);
		}
	}
}
