using System.Windows.Forms;

using Session.AppData;
using Configuration.Base;


namespace Configuration.ConfigParamEditor.Base
{
	/// <summary>
	/// Content base for the parameter editor that keeps its parent as the more specific form type.
	/// </summary>
	public class ContentBase : Configuration.Base.ContentBase
	{
		// start of private member variable declaration
		private ConfigParamEditorForm _owner;                      
		// end of private member variable declaration
		// start of Desginer generated code

		private System.ComponentModel.IContainer components;
		
		#region Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		// end of Designer generated code  

		// start of constructor
		private ContentBase()
		    : base(null, null)
		{
			InitializeComponent();
		}
		
		public ContentBase(ConfigParamEditorForm parent, Workspace workspace)
		    : base(parent, workspace)
		{
			InitializeComponent();
			// Kept in its own field so Owner returns ConfigParamEditorForm without a cast.
			_owner = parent;
	    }
	    
	    // public properties
	    public ConfigParamEditorForm Owner
	    {
	    	get
	    	{
	    		return _owner;
    		}
	    }
	} // end of class ContentBase
} // end of namespace Configuration.ConfigParamEditor.Base
