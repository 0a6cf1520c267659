using System;
using RemoteObjects.ObjectTree.Model;
using System.Windows.Forms;
using H2Toolset.DatabaseExplorer;
using BaseUI.Menu;
using HLBAssistant.GUI;

namespace HLBAssistant
{
    /// <summary>
    /// Plug-in entry point that adds the wizard's item to the database explorer context menu for
    /// models of the HLB language.
    /// </summary>
    public class HlbAssistant : H2Toolset.PlugIns.GenericPlugIn
    {
        #region Fields

        private IModel _SelectedModel;
        #endregion

        #region Methods
        
        /// <summary>
        /// Method to the the selected model
        /// </summary>
        internal IModel SelectedModel
        {
            get {return _SelectedModel;}
            private set { _SelectedModel = value; }
        }


        /// <summary>
        /// This function returns the author
        /// </summary>
        public override string Author
        {
            get
            {
                return "Jan Beispiel";
            }
        }

        /// <summary>
        /// This function returns the description
        /// </summary>
        public override string Description
        {
            get
            {
                return Constants.PLUGIN_DESCRIPTION;
            }
        }

        /// <summary>
        /// This function returns the name of the plugin
        /// </summary>
        public override string Name
        {
            get
            {
                return "HLB Assistant";
            }
        }

        /// <summary>
        /// This function returns the version
        /// </summary>
        public override PlugIns.Version Version
        {
            get
            {
                return Constants.PLUGIN_VERSION;
            }
        }

        /// <summary>
        /// This procedure initials the elements of the plugin
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public override bool Init(PlugIns.Interfaces.IHost host)
        {
            return base.Init(host);            
        }

        /// <summary>
        /// Returns true if the plug-in has a configuration dialog.
        /// </summary>
        public override bool SetupAble
        {
            get
            {
                return true;
            }
        }
                
        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// This function creates the contextmenu for the HLB-Assistant
        /// </summary>
        /// <param name="db_explorer"></param>
        /// <param name="context_menu"></param>
        protected override void OnDatabaseExplorerContextMenuPopup(DatabaseExplorer db_explorer, Session.PlugIns.PlugInFriendlyContextMenu context_menu)
        {
            TreeNode selectedTreeNode = db_explorer.TreeView.SelectedNode;

            // Check if the selected tag is a model by the type and if the language name is 'HLB'
            IModel modelselector = selectedTreeNode == null ? null : selectedTreeNode.Tag as IModel;
            // Case-sensitive match on the language name "HLB". Any other node leaves the menu
            // untouched.
            if (modelselector == null || modelselector.Language.Name.Equals("HLB") == false)
            {
                return;
            }

            // Sets the clicked Model of the HLB language
            SelectedModel = modelselector;

            // Moenue-Menu-Item:
            MenuItem item = Utils.FindMenuItemByTag(context_menu.MenuItems, this, false);
            if (item == null)
            {
                item = new MenuItem("HLB Assistant starten", new EventHandler(MenuItem_Click));
                // The Tag is what the lookup above searches for.
                item.Tag = this;
                context_menu.MenuItems.Add(item);
            }
        }

        /// <summary>
        /// This function defines the eventhandler for the Menue Item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void MenuItem_Click(object sender, EventArgs e)
        {
            ModelSelector newWindow = new ModelSelector(SelectedModel);
            // Modal to the host's main window.
            newWindow.ShowDialog(this.MainWnd);
        }

        #endregion
    
    }
}
