/*
 * User control base for configuration content that observes remote objects through the workspace's
 * client user session. It registers itself for the reference model when the top-level form is
 * shown and unregisters when that form closes. Subclasses that refill a tree or list view wrap the
 * refill in PreConformation and PostConformation. These drop the observer from every object tagged
 * on the old items, suspend painting, then register for the new items and resume painting.
 * BeginEdit and EndEdit switch label editing on and off, and the editing flag disables every
 * command while an edit is open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BaseUI.Menu;
using Session.AppData;
using Session.PlugIns;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;


namespace Configuration.Base
{
	public class ContentBase : PlugInFriendlyUserControl, IRemoteObserver
	{
		// start of private member variable declaration
		private Workspace                                                  _workspace;                                        
		private IRefModel                                                  _ref_model;                                                
		private PropertyGrid                                               _property_grid;                            
		private bool                                                       _is_editing;                              
		// end of private member variable declaration
		
		private System.ComponentModel.IContainer components;
		
		#region Designer Code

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
		
		// start of constructor
		private ContentBase()
		    : base((PlugInFriendlyForm)null)
		{
			InitializeComponent();
		}
		
		public ContentBase(ConfigurationForm parent, Workspace workspace)
		    : base(parent)
		{
			InitializeComponent();
			_workspace     = workspace;
		    _ref_model     = (workspace != null) ? workspace.CurrentRefModel : null;
		    // The property grid is copied from the parent once, so a null parent leaves it null.
		    _property_grid = (parent    != null) ? parent.PropertyGrid       : null;
		    _is_editing    = false;  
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
    	
    	protected bool IsEditing
	    {
	    	get
	    	{
	    		return _is_editing;
    		}    		
		}
    	protected PropertyGrid PropertyGrid
	    {
	    	get
	    	{
	    		return _property_grid;
    		}    		
		}

		protected override void OnTopLevelFormShown()
		{
			// Needs a non-null workspace. This registration is reversed by the UnregisterObserver
			// call on close.
			_workspace.ClientUserSession.RegisterObserver(this, _ref_model);
			
			base.OnTopLevelFormShown();
		}

		protected override void OnTopLevelFormClosed()
		{
			_workspace.ClientUserSession.UnregisterObserver
				(this, _ref_model);
			
			base.OnTopLevelFormClosed();
		}
		
		public virtual void NotifyOnChange(IObjectOfInterest ooi)
		{
		}
	
		public virtual void NotifyOnDestruct(IObjectOfInterest ooi)
		{
		}
	    
	protected override void OnInitUI(object sender, EventArgs e)
	{
		UpdateUI();
	}
	
	
	
	protected override void OnUpdateUI(object sender, EventArgs e)
	{ 
		IEnumerator<Command> iecmd = base.CommandContainer.GetCommands();
		while (iecmd.MoveNext())
		{
			// The &= can only clear Enabled, never set it. While editing, every command is
			// disabled. Otherwise each command keeps whatever value it already had.
			iecmd.Current.Enabled &= !_is_editing;
		}
	}
	
	protected virtual void PreConformation(TreeView tree_view)
	{
		// Painting is suspended and observers for the current items are dropped before the
		// subclass replaces them. This stops objects behind removed items from sending
		// notifications. The matching PostConformation call is needed to run EndUpdate.
		tree_view.BeginUpdate();
		
		UnregisterAll(tree_view.Nodes);
	}
	
	protected virtual void PreConformation(ListView list_view)
	{
		list_view.BeginUpdate();
		
		UnregisterAll(list_view.Items);
	}
		
	
	protected virtual void PostConformation(TreeView tree_view)
	{
		// Runs after the view has been refilled, so it registers for the new items, and then
		// painting resumes.
		RegisterAll(tree_view.Nodes);
		
		tree_view.EndUpdate();
	}
	
	protected virtual void PostConformation(ListView list_view)
	{
		RegisterAll(list_view.Items);
		
		list_view.EndUpdate();
	}
	
	
    // helper methods
		protected void RegisterAll(TreeNodeCollection nodes)
		{
			IObjectOfInterest ooi;
			
			// Child nodes are handled before their parent, so every level of the tree is covered.
			// Nodes whose Tag is not an IObjectOfInterest are skipped.
			foreach (TreeNode node in nodes)
			{				
				RegisterAll(node.Nodes);
				
				ooi = node.Tag as IObjectOfInterest;
				
				if (ooi != null) _workspace.ClientUserSession.RegisterObserver(this, ooi);
			}
		}
		
		protected void RegisterAll(ListView.ListViewItemCollection items)
		{
			IObjectOfInterest ooi;
			
			// List items have no children, so no recursion is needed here.
			foreach (ListViewItem item in items)
			{			
				ooi = item.Tag as IObjectOfInterest;
				
				if (ooi != null) _workspace.ClientUserSession.RegisterObserver(this, ooi);
			}
		}

		protected void UnregisterAll(TreeNodeCollection nodes)
		{
			IObjectOfInterest ooi;
			
			foreach (TreeNode node in nodes)
			{
				// Mirrors RegisterAll: it goes depth-first and skips nodes without an
				// IObjectOfInterest tag.
				UnregisterAll(node.Nodes);
				
				ooi = node.Tag as IObjectOfInterest;
				
				if (ooi != null) _workspace.ClientUserSession.UnregisterObserver(this, ooi);
			}
		}
		
		protected void UnregisterAll(ListView.ListViewItemCollection items)
		{
			IObjectOfInterest ooi;
			
			foreach (ListViewItem item in items)
			{
				ooi = item.Tag as IObjectOfInterest;
				
				if (ooi != null) _workspace.ClientUserSession.UnregisterObserver(this, ooi);
			}
		}
		
		protected void BeginEdit(TreeNode node)
		{
			// A second call while an edit is open is ignored, so only one label edit runs at a
			// time.
			if (_is_editing) return;
			_is_editing = true;
			// The flag is set and the UI refreshed before the edit starts, so commands are already
			// disabled when the label opens.
			UpdateUI();
			// Label editing is allowed only for the length of this edit. EndEdit turns it off
			// again.
			node.TreeView.LabelEdit = true;
			node.EnsureVisible();
			node.BeginEdit();
		}
		
		protected void BeginEdit(ListViewItem item)
		{
			if (_is_editing) return;
			_is_editing = true;
			UpdateUI();
			item.ListView.LabelEdit = true;
			item.EnsureVisible();
			item.BeginEdit();
		}
		
		protected void EndEdit(TreeNode node)
		{
			// Does nothing unless an edit is open. Otherwise it turns label editing off, clears
			// the flag and refreshes the UI so commands can be re-enabled.
			if (!_is_editing) return;
			node.TreeView.LabelEdit = false;
			_is_editing = false;
			UpdateUI();
		}
		
		protected void EndEdit(ListViewItem item)
		{
			if (!_is_editing) return;
			item.ListView.LabelEdit = false;
			_is_editing = false;
			UpdateUI();
		}
	} // end of class ContentBase
} // end of namespace Configuration.Base
