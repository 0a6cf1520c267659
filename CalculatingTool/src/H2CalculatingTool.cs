using CalculatingTool.Kostenkalkulation;
using CalculatingTool.Properties;

using BaseUI.Menu;

using CalculatingTool.BaseClasses;

using H2Toolset.DatabaseExplorer;


using RemoteObjects.ObjectTree.Model;

using System;
using System.Windows.Forms;

using Session.PlugIns;
using RemoteObjects.ObjectTree;

namespace CalculatingTool
{
	/// <summary>
	/// Erweitert das DatabaseExplorer-Kontextmenü um den Menüeintrag Kostenkalkulation.
	/// Das mit diesem Eintrag verbundene Dialog erlaubt die Kalkulation der aktuellen
	/// Leistung und der darunter liegenden Ressourcen.
	/// </summary>
	public class H2CalculatingTool : PlugInBase
	{
		// Der Knoten, der beim letzten Öffnen des Kontextmenüs ausgewählt war.
		private TreeNode _node;

		public H2CalculatingTool()
		{
		}

		public override string Name
		{
			get { return "Kostenkalkulationstool"; }
		}

		public override string Description
		{
			get { return String.Empty; }
		}

		/// <summary>
		/// This replaces the base popup handler without calling it, so the base entry and its
		/// cached fields are never set by this plug-in.
		/// </summary>
		protected override void OnDatabaseExplorerContextMenuPopup(DatabaseExplorer db_explorer, PlugInFriendlyContextMenu context_menu)
		{
			try
			{
				TreeNode node = db_explorer.TreeView.SelectedNode;

				// Das Modelle ermitteln
				IModel model = node.Tag as IModel;
				if (model == null) return;

				//Nach dem Menüeintrag suchen
				MenuItem mi = BaseUI.Menu.Utils.FindMenuItemByTag(context_menu.MenuItems, this, false);

				// The node is captured at popup time, so the click handler uses the node that
				// was selected when the menu opened, even if the selection changes later.
				_node = node;
				if (mi == null)
				{
					MenuItem menue = new MenuItem("Kostenkalkulation");
					menue.Tag = this;
					menue.Click += new EventHandler(calculatingMenuItem_Click);
					context_menu.AddSeparator();
					context_menu.MenuItems.Add(menue);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Each cast is checked, so a click with an unexpected sender or tag silently does nothing.
		/// </summary>
		private void calculatingMenuItem_Click(object sender, EventArgs e)
		{
			MenuItem mi = sender as MenuItem;
			if (mi == null) return;

			TreeNode node = _node;
			if (node == null) return;

			IModel selectedModel = node.Tag as IModel;
			if (selectedModel == null) return;

			Analysetool analysetool_Form = new Analysetool(selectedModel);
			analysetool_Form.InitUI();
			// The dialog is modal, so the explorer stays blocked until the calculation window
			// closes.
			analysetool_Form.ShowDialog();
		}
	}
}
