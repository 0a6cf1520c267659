namespace H2Toolset.DatabaseExplorer
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using global::PlugIns;
	using global::Session.PlugIns;
	using H2Toolset.PlugIns;

	/// <summary>
	/// The database tree of the main window. Its context menu is handed to every loaded plug-in
	/// before it pops up.
	/// </summary>
	public class DatabaseExplorer : UserControl
	{
		private global::Session.Session _session;
		private TreeView _tree_view;
		private PlugInFriendlyContextMenu _context_menu;

		public DatabaseExplorer(global::Session.Session session)
		{
			_session = session;

			_tree_view = new TreeView();
			_tree_view.Dock = DockStyle.Fill;
			_tree_view.HideSelection = false;
			_tree_view.MouseDown += new MouseEventHandler(TreeView_MouseDown);
			this.Controls.Add(_tree_view);

			_context_menu = new PlugInFriendlyContextMenu();
			_context_menu.Popup += new EventHandler(ContextMenu_Popup);
			_tree_view.ContextMenu = _context_menu;
		}

		public TreeView TreeView
		{
			get { return _tree_view; }
		}

		private void TreeView_MouseDown(object sender, MouseEventArgs e)
		{
			// a right click selects the node under the mouse, which the plug-ins read
			if (e.Button == MouseButtons.Right) {
				TreeNode node = _tree_view.GetNodeAt(e.X, e.Y);
				if (node != null) {
					_tree_view.SelectedNode = node;
				}
			}
		}

		private void ContextMenu_Popup(object sender, EventArgs e)
		{
			if (_tree_view.SelectedNode == null) {
				return;
			}
			IEnumerator<PlugInWrapper> loaded = _session.PlugIns.LoadedPlugIns;
			while (loaded.MoveNext()) {
				GenericPlugIn plug_in = loaded.Current.PlugIn as GenericPlugIn;
				if (plug_in != null) {
					plug_in.DatabaseExplorerContextMenuPopup(this, _context_menu);
				}
			}
		}
	}
}
