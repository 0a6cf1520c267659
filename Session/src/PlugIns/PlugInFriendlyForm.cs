namespace Session.PlugIns
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	
	/// <summary>
	/// Form with no controls of its own. The constructor only applies the designer settings, such
	/// as the 504x357 client area.
	/// </summary>
	public class PlugInFriendlyForm : BaseUI.GUI.BaseForm
	{
		private IContainer components;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is only set when the designer adds non-visual components; otherwise it
			// stays null and is skipped.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PlugInFriendlyForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(504, 357);
			this.Name = "PlugInFriendlyForm";
			this.Text = "PlugInFriendlyForm";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="PlugInFriendlyForm"/> class.
		/// </summary>
		public PlugInFriendlyForm()
		{
			this.InitializeComponent();
		}
	}
}
