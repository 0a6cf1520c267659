/*
 * Implements the concrete plug-in. After the base handler has set the shared submenu for a model
 * node, it appends three entries to it: report designer, cluster analysis and standard reports.
 * Each entry is tagged with the selected tree node. Each click handler unwraps sender, then tree
 * node, then model, and returns silently if any step fails. It then opens a modal dialog for that
 * model, passing this plug-in. The explorer is remembered for the standard-reports dialog.
 */
#region Using

using System;
using System.Windows.Forms;        // Anwendungen unter Windows basieren auf dem Namensraum System.Windows.Forms

using Session.PlugIns;
using PlugIns;

using BaseUI.GUI;
using H2Toolset.MainFrame;
using H2Toolset.DatabaseExplorer;
using RemoteObjects.ObjectTree.Model;

using Modelanalysis.Reportdesigner;
using Modelanalysis.Clusteranalysis;

#endregion

namespace Modelanalysis
{
    public class H2Modelanalysis : BaseClasses.PlugInBase
    {
        private DatabaseExplorer _dbexplorer;

        public H2Modelanalysis()
        {
        }


        public override string Name
        {
            get
            {
                return "Modelanalysis";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        protected override void OnDatabaseExplorerContextMenuPopup(DatabaseExplorer db_explorer, PlugInFriendlyContextMenu context_menu)
        {
            // Must run first, because it sets ModelMenuItem for the node under the cursor.
            base.OnDatabaseExplorerContextMenuPopup(db_explorer, context_menu);

            // Null only before the menu has ever opened over a model node; in that case nothing is
            // added.
            if (this.ModelMenuItem == null)
                return;
            _dbexplorer = db_explorer;
            MenuItem menu_item = new MenuItem("Clusteranalyse");
            // The node, not the model, is stored, and the handlers read the model from node.Tag
            // when clicked.
            menu_item.Tag = db_explorer.TreeView.SelectedNode;

            MenuItem menuItem_berichtsdesigner = new MenuItem("Berichtsdesigner");
            menuItem_berichtsdesigner.Tag = db_explorer.TreeView.SelectedNode;

            MenuItem reportMenuItem = new MenuItem("Standardberichte");
            reportMenuItem.Tag = db_explorer.TreeView.SelectedNode;

            menu_item.Click += clusterMenuItem_Click;
            menuItem_berichtsdesigner.Click += designerMenuItem_Click;
            reportMenuItem.Click += reportMenuItem_Click;

            // Entries appear in this order: designer, cluster analysis, standard reports.
            this.ModelMenuItem.MenuItems.Add(menuItem_berichtsdesigner);
            this.ModelMenuItem.MenuItems.Add(menu_item);
            this.ModelMenuItem.MenuItems.Add(reportMenuItem);
 
        }



        private void clusterMenuItem_Click(object sender, EventArgs e)
        {

            MenuItem menu_item = sender as MenuItem;
            if (menu_item == null)
                return;
            TreeNode node = menu_item.Tag as TreeNode;
            if (node == null)
                return;
            IModel model = node.Tag as IModel;
            if (model == null)
                return;

            ClusteranalysisMain cluster_main = new ClusteranalysisMain(this, model);
            // The UI is set up before ShowDialog, which blocks until the dialog is closed.
            cluster_main.InitUI();
            cluster_main.ShowDialog();
        }

        private void designerMenuItem_Click(object sender, EventArgs e)
        {
            MenuItem menu_item = sender as MenuItem;
            if (menu_item == null)
                return;
            TreeNode node = menu_item.Tag as TreeNode;
            if (node == null)
                return;
            IModel model = node.Tag as IModel;
            if (model == null)
                return;

            Berichtsdesigner bericht = new Berichtsdesigner(this, model);
            bericht.ShowDialog();
          
        }

        private void reportMenuItem_Click(object sender, EventArgs e)
        {
            MenuItem menu_item = sender as MenuItem;
            if (menu_item == null)
                return;
            TreeNode node = menu_item.Tag as TreeNode;
            if (node == null)
                return;
            IModel model = node.Tag as IModel;
            if (model == null)
                return;

            // Only this dialog gets the explorer, taken from the most recent popup.
            Standardberichte Standard = new Standardberichte(this, model, _dbexplorer);
            Standard.ShowDialog();

        }
    }
}
