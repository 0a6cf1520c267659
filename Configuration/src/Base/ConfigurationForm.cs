/*
 * Abstract base form that holds a workspace, the reference model that workspace had current at
 * construction, an optional property grid, and a map from each content control to the panel
 * hosting it. Derived forms build their layout and then call AddContent, which docks a content
 * control into a panel and records the pair. RemoveContent uses that map to take the control back
 * out of its panel. Contents lets callers walk the registered controls.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using Session.AppData;
using Session.PlugIns;
using RemoteObjects.ObjectTree.Configuration;


namespace Configuration.Base
{
	public abstract class ConfigurationForm : PlugInFriendlyForm
	{
		// start of private member variable declaration
		private Workspace                                                 _workspace;                                        
		private IRefModel                                                 _ref_model;                                               
		private Dictionary<ContentBase, Panel>                            _contents; 
		private PropertyGrid                                              _property_grid;  
		// end of private member variable declaration
		
		private System.ComponentModel.IContainer components;
		
		// start of constructor
		private ConfigurationForm()
		{
			InitializeComponent();
		}
		
		public ConfigurationForm(Workspace workspace)
		    : this(workspace, null)
		{
		}

		
		public ConfigurationForm(Workspace workspace, PropertyGrid property_grid)
		{
			_workspace     = workspace;
		    // Read once here: a later change to workspace.CurrentRefModel is not picked up, and a
		    // null workspace leaves the model null.
		    _ref_model     = (workspace != null) ? workspace.CurrentRefModel : null;
		    _contents      = new Dictionary<ContentBase, Panel>();
		    _property_grid = property_grid;
	    }
	    
	    // public properties
	    public Workspace Workspace
	    {
	    	get
	    	{
	    		return _workspace;
    		}
	    }
	    public IRefModel RefModel
	    {
	    	get
	    	{
	    		return _ref_model;
    		}
    	}
    	/// <summary>
    	/// Yields only the content controls, which are the dictionary keys. The enumerator runs
    	/// over the live dictionary, so adding or removing content during iteration makes it throw.
    	/// </summary>
    	public IEnumerator<ContentBase> Contents
    	{
    		get
    		{
    			return _contents.Keys.GetEnumerator();
			}    		
		}
	    public PropertyGrid PropertyGrid
	    {
	    	get
	    	{
	    		return _property_grid;
    		}    		
		}

	    // internal methods
	    internal void AddContent(ContentBase content, Panel panel)
	    {
	    	// If the same content is added twice, Dictionary.Add throws after the control has
	    	// already been placed in the panel.
	    	panel.Controls.Add(content);
	    	content.Dock = DockStyle.Fill;
	    	_contents.Add(content, panel);
    	}
    	
    	internal void RemoveContent(ContentBase content)
	    {
	    	// Content that was never added is ignored rather than treated as an error.
	    	if (!_contents.ContainsKey(content)) return;
	    	
	    	Panel panel = _contents[content];
	    	
	    	// The control is only detached from its panel and not disposed.
	    	panel.Controls.Remove(content);
	    	_contents.Remove(content);
    	}
	    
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
    	
	} // end of ConfigurationForm
} // end of namespace Configuration.Base
