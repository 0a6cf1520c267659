using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanguageEditor.Base
{
    using BaseUI.Menu;
    using RemoteObjects.ObjectTree;
    using RemoteObjects.ObjectTree.Language;
    using Session.AppData;
    using Session.PlugIns;

    internal class ContentBase : PlugInFriendlyUserControl, IRemoteObserver
    {
        #region designer

        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> True if managed resources should be disposed. </param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; observer registrations are removed by
            // OnTopLevelFormClosed and PreConformation, not by Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion designer

        #region protected members

        private Workspace _workspace;
        private ILanguage _language;

        private PropertyGrid _property_grid;
        private bool _is_editing;

        #endregion protected members

        #region constructors

        /// <summary>
        /// Parameterless constructor with no owner, for design-time use only; its fields stay null.
        /// </summary>
        private ContentBase()
            : base((PlugInFriendlyForm)null)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates content owned by the editor form.
        /// </summary>
        /// <param name="owner"> Owning editor form. </param>
        public ContentBase(LanguageEditorForm owner)
            : base((PlugInFriendlyForm)owner)
        {
            InitializeComponent();
            // In the designer no owner data is read, so Workspace, Language and PropertyGrid stay
            // null there.
            if (DesignMode)
                return;
            _workspace = owner.Workspace;
            _language = owner.Language;
            _property_grid = owner.PropertyGrid;
        }

        /// <summary>
        /// Creates content owned by other content.
        /// </summary>
        /// <param name="owner"> Owning content. </param>
        public ContentBase(ContentBase owner)
            : base((PlugInFriendlyUserControl)owner)
        {
            InitializeComponent();
            if (DesignMode)
                return;
            _workspace = owner.Workspace;
            _language = owner.Language;
            _property_grid = owner.PropertyGrid;
        }

        #endregion constructors

        #region public properties

        /// <summary>
        /// Gets the Workspace.
        /// </summary>
        public Workspace Workspace { get { return _workspace; } }

        /// <summary>
        /// Gets the Language.
        /// </summary>
        public ILanguage Language { get { return _language; } }

        #endregion public properties

        #region protected properties

        /// <summary>
        /// Gets whether a user edit is in progress.
        /// </summary>
        protected bool IsEditing { get { return _is_editing; } }

        /// <summary>
        /// Gets the PropertyGrid.
        /// </summary>
        protected PropertyGrid PropertyGrid { get { return _property_grid;} }

        #endregion protected properties

        #region protected methods

        /// <summary>
        /// Called by the parent when shown.
        /// </summary>
        protected override void OnTopLevelFormShown()
        {
            // The language itself is observed for the whole time the top-level form is shown;
            // OnTopLevelFormClosed removes this registration again.
            _workspace.ClientUserSession.RegisterObserver(this, _language);
            base.OnTopLevelFormShown();
        }

        /// <summary>
        /// Called by the parent when closed.
        /// </summary>
        protected override void OnTopLevelFormClosed()
        {
            _workspace.ClientUserSession.UnregisterObserver(this, _language);
            base.OnTopLevelFormClosed();
        }

        #endregion protected methods

        #region IRemoteObserver

        /// <summary>
        /// Called when an observed object has changed.
        /// </summary>
        /// <param name="ooi"> Changed object. </param>
        public virtual void NotifyOnChange(IObjectOfInterest ooi)
        {
        }

        /// <summary>
        /// Called when an observed object has been destroyed.
        /// </summary>
        /// <param name="ooi"> Destroyed object. </param>
        public virtual void NotifyOnDestruct(IObjectOfInterest ooi)
        {
        }

        #endregion IRemoteObserver

        #region protected methods

        /// <summary>
        /// Callback for when the menus need to update.
        /// </summary>
        /// <param name="sender"> Unused. </param>
        /// <param name="e"> Unused. </param>
        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            IEnumerator<Command> i = base.CommandContainer.GetCommands();
            while (i.MoveNext())
            {
                // AND-ing keeps a command disabled if it was already off; while editing, every
                // command is forced off, and afterwards nothing is re-enabled here, so base state
                // decides.
                i.Current.Enabled &= !_is_editing;
            }
        }

        /// <summary>
        /// Conformation logic that is required to be executed before any change
        /// to the <c>TreeView</c>.
        /// </summary>
        /// <param name="tree_view"> Tree to update. </param>
        protected virtual void PreConformation(TreeView tree_view)
        {
            // Unregistering first means no change notification arrives for items that are about to
            // be replaced; BeginUpdate holds repainting until PostConformation calls EndUpdate, so
            // each Pre call needs a matching Post call.
            tree_view.BeginUpdate();
            UnregisterAll(tree_view.Nodes);
        }

        /// <summary>
        /// Conformation logic that is required to be executed before any change
        /// to the <c>ListView</c>.
        /// </summary>
        /// <param name="list_view"> List to update. </param>
        protected virtual void PreConformation(ListView list_view)
        {
            // Must be paired with PostConformation on the same list, which re-registers the new
            // items and ends the update.
            list_view.BeginUpdate();
            UnregisterAll(list_view.Items);
        }

        /// <summary>
        /// Conformation logic that is required to be executed after any change
        /// to the <c>TreeView</c>.
        /// </summary>
        /// <param name="tree_view"> Tree to update. </param>
        protected virtual void PostConformation(TreeView tree_view)
        {
            // Observers are registered for whatever items now exist, so objects removed between
            // Pre and Post stay unregistered.
            RegisterAll(tree_view.Nodes);
            tree_view.EndUpdate();
        }

        /// <summary>
        /// Conformation logic that is required to be executed after any change
        /// to the <c>ListView</c>.
        /// </summary>
        /// <param name="list_view"> List to update. </param>
        protected virtual void PostConformation(ListView list_view)
        {
            RegisterAll(list_view.Items);
            list_view.EndUpdate();
        }

        /// <summary>
        /// Register for updates events for all objects in the
        /// <c>TreeView.TreeNode</c> collection.
        /// </summary>
        /// <param name="nodes"> TreeNode that are to be observed. </param>
        protected void RegisterAll(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                // Children are walked first and at every depth, so nested nodes are observed as
                // well; nodes whose Tag is not an IObjectOfInterest, including a null Tag, are
                // skipped.
                RegisterAll(node.Nodes);
                IObjectOfInterest ooi = node.Tag as IObjectOfInterest;
                if (ooi != null)
                    _workspace.ClientUserSession.RegisterObserver(this, ooi);
            }
        }

        /// <summary>
        /// Register for updates events for all objects in the
        /// <c>ListView.ListViewItemCollection</c> collection.
        /// </summary>
        /// <param name="items"> ListViewItems that are to be observed. </param>
        protected void RegisterAll(ListView.ListViewItemCollection items)
        {
            foreach (ListViewItem item in items)
            {
                IObjectOfInterest ooi = item.Tag as IObjectOfInterest;
                if (ooi != null)
                    _workspace.ClientUserSession.RegisterObserver(this, ooi);
            }
        }

        /// <summary>
        /// Unregister for updates events for all objects in the
        /// <c>TreeView.TreeNode</c> collection.
        /// </summary>
        /// <param name="nodes"> TreeNode that are not to be observed. </param>
        protected void UnregisterAll(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                // Same depth-first walk as RegisterAll, so every registration made there is undone
                // here.
                UnregisterAll(node.Nodes);
                IObjectOfInterest ooi = node.Tag as IObjectOfInterest;
                if (ooi != null)
                    _workspace.ClientUserSession.UnregisterObserver(this, ooi);
            }
        }

        /// <summary>
        /// Unregister for updates events for all objects in the
        /// <c>ListView.ListViewItemCollection</c> collection.
        /// </summary>
        /// <param name="items"> ListViewItems that are not to be observed. </param>
        protected void UnregisterAll(ListView.ListViewItemCollection items)
        {
            foreach (ListViewItem item in items)
            {
                IObjectOfInterest ooi = item.Tag as IObjectOfInterest;
                if (ooi != null)
                    _workspace.ClientUserSession.UnregisterObserver(this, ooi);
            }
        }

        /// <summary>
        /// Requests user edits start for the given <c>TreeNode</c>.
        /// </summary>
        /// <param name="node"> Object for end user permitted edits. </param>
        protected void BeginEdit(TreeNode node)
        {
            // Only one edit at a time; a second request while editing is ignored, so the first
            // node keeps focus and the flag is never set twice.
            if (_is_editing)
                return;
            _is_editing = true;
            // Menus are refreshed before the label editor opens so commands are already disabled
            // when the user starts typing.
            base.UpdateUI();
            // LabelEdit must be turned on before BeginEdit, otherwise the tree refuses to open the
            // in-place editor.
            node.TreeView.LabelEdit = true;
            // Scrolls the node into view first so the edit box appears where the user can see it.
            node.EnsureVisible();
            node.BeginEdit();
        }

        /// <summary>
        /// Requests user edits start for the given <c>ListViewItem</c>.
        /// </summary>
        /// <param name="item"> Object for end user permitted edits. </param>
        protected void BeginEdit(ListViewItem item)
        {
            if (_is_editing)
                return;
            // The flag is set before UpdateUI because OnUpdateUI reads it to disable the commands.
            _is_editing = true;
            base.UpdateUI();
            // LabelEdit must be on before BeginEdit or the list will not open the editor.
            item.ListView.LabelEdit = true;
            item.EnsureVisible();
            item.BeginEdit();
        }

        /// <summary>
        /// Requests user edits have ended for the given <c>TreeNode</c>.
        /// </summary>
        /// <param name="node"> Object for end user no longer permitted edits. </param>
        protected void EndEdit(TreeNode node)
        {
            // Ending when no edit is active does nothing, so repeated end calls from several
            // events are harmless.
            if (!_is_editing)
                return;
            // Label editing is switched off again so a later click cannot start a rename outside
            // BeginEdit.
            node.TreeView.LabelEdit = false;
            // The flag is cleared before UpdateUI so OnUpdateUI sees no edit and stops forcing
            // commands off.
            _is_editing = false;
            base.UpdateUI();
        }

        /// <summary>
        /// Requests user edits have ended for the given <c>ListViewItem</c>.
        /// </summary>
        /// <param name="item"> Object for end user no longer permitted edits. </param>
        protected void EndEdit(ListViewItem item)
        {
            if (!_is_editing)
                return;
            // Switches label editing back off so only BeginEdit can start a rename.
            item.ListView.LabelEdit = false;
            // Cleared before UpdateUI so the refresh no longer disables commands.
            _is_editing = false;
            base.UpdateUI();
        }

        #endregion protected methods
    }
}
