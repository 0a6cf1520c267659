/*
 * Form that splits its client area into two panels. It docks a configuration parameter content in
 * the first panel and a value ontology content in the second. Both contents share the form's
 * workspace and optional property grid.
 */
using System.Windows.Forms;

using Session.AppData;
using Configuration.Base;
using Configuration.ConfigParamEditor.Templates;

namespace Configuration.ConfigParamEditor
{
	public class ConfigParamEditorForm : ConfigurationForm
	{
		// start of designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitContainerMain;
		
		#region Designer generated code
		
		private void InitializeComponent()
		{
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.splitContainerMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainerMain
			// 
			this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
			this.splitContainerMain.Name = "splitContainerMain";
			this.splitContainerMain.Size = new System.Drawing.Size(504, 357);
			this.splitContainerMain.SplitterDistance = 250;
			this.splitContainerMain.TabIndex = 0;
			// 
			// ConfigParamEditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(504, 357);
			this.Controls.Add(this.splitContainerMain);
			this.Name = "ConfigParamEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Konfigurationsparameter";
			this.splitContainerMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// end of designer generated code

		
		// start of constructor
		private ConfigParamEditorForm()
		    : base(null)
		{
			InitializeComponent();
		}
		
		public ConfigParamEditorForm(Workspace workspace)
		    : this(workspace, null)
		{
		}

		public ConfigParamEditorForm(Workspace workspace, PropertyGrid property_grid)
		    : base(workspace, property_grid)
		{
			InitializeComponent();

			// InitializeComponent must run first, because it creates splitContainerMain, whose
			// panels receive the contents here.
			AddContent(new ContentConfigParams(this, workspace)           , splitContainerMain.Panel1);
			AddContent(new ContentConfigParamValueOntologies(this, workspace), splitContainerMain.Panel2);
			
	    }
	    // end of constructor
	    
	} // end of class ConfigParamEditorForm
} // end of namespace Configuration.ConfigParamEditor
