/*
 * Adds two entries to the database explorer's context menu each time it opens. One entry opens a
 * community window. The other opens a dialog for the model behind the tree node that was selected
 * when the menu popped up. A menu item whose Tag is this plugin marks that the entries are already
 * present in that menu. The second item carries the selected TreeNode in its Tag, and its click
 * handler reads the node back from there.
 */
using System;

using H2Toolset.PlugIns;
using RemoteObjects.ObjectTree.Model;

using BaseUI.Menu;
using System.Windows.Forms;

namespace CommunityPlugin {
    using H2Toolset.DatabaseExplorer;
    using Session.PlugIns;
    using Fenster;

    public class CommunityPlugin : GenericPlugIn
    {

        public override string Name
        {
            get { return "CommunityPlugin"; }
        }

        public override global::PlugIns.Version Version
        {
            get { return new global::PlugIns.Version("0.0.0.1"); }
        }

        public override string Author
        {
            get { return "Sam & Robin"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public override bool Init(global::PlugIns.Interfaces.IHost host)
        {
            return base.Init(host);
        }

        public override bool ShutDown()
        {
            return base.ShutDown();
        }

        protected override void OnDatabaseExplorerContextMenuPopup(DatabaseExplorer db_explorer, PlugInFriendlyContextMenu context_menu)
        {
            // The lookup matches items whose Tag is this plugin instance, and only the first entry
            // is tagged that way, so a non-null result means the entries were already added to
            // this menu.
            MenuItem foundItem = Utils.FindMenuItemByTag(context_menu.MenuItems, this, false);
            MenuItem foundItemb = Utils.FindMenuItemByTag(context_menu.MenuItems, this, false);
            
            if (foundItem == null) {
                foundItem = new MenuItem("Zur Diskussion");
                foundItemb = new MenuItem("Teilmodell zur Diskussion auswählen");
                foundItem.Tag = this;
                context_menu.AddSeparator();
                context_menu.MenuItems.Add(foundItem);
                // The node is captured when the menu opens, so a later click acts on that node
                // even if the selection changes before the click.
                foundItemb.Tag = db_explorer.TreeView.SelectedNode;
                context_menu.MenuItems.Add(foundItemb);
            
                foundItem.Click += new EventHandler(this.Hauptdiskussion_Click);

                foundItemb.Click += new EventHandler(this.Modelleinfuegen_Click);
            }
        }

        private void Hauptdiskussion_Click (object sender, EventArgs e) {
            Fenster.Communityfenster test = new Fenster.Communityfenster();

            test.Show();
        }

        private void Modelleinfuegen_Click(object sender, EventArgs e)
        {
            // The handler walks sender, then TreeNode, then IModel, and returns silently as soon
            // as any link is missing, for example when the selected node's Tag is not a model.
            MenuItem  menu_item = sender as MenuItem;
            if (menu_item == null) return;
            TreeNode tree_node = menu_item.Tag as TreeNode;
            if (tree_node == null) return;

            IModel selModel = tree_node.Tag as RemoteObjects.ObjectTree.Model.IModel;

            if (selModel == null) return;

            Modelleinfuegen modaladd = new Modelleinfuegen(selModel);
            // ShowDialog is modal, so the explorer is blocked until the dialog closes.
            modaladd.ShowDialog();

        }

    }
}
