namespace H2Toolset.DatabaseExplorer
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using BaseGeneric.Observer;
	using Generation;
	using Generation.TreeNodeGeneration;
	using global::PlugIns;
	using global::Session.AppData;
	using global::Session.PlugIns;
	using H2Toolset.PlugIns;
	using RemoteObjects.Connection;
	using RemoteObjects.Exceptions;
	using RemoteObjects.ObjectTree;
	using RemoteObjects.ObjectTree.Configuration;
	using RemoteObjects.ObjectTree.Language;
	using RemoteObjects.ObjectTree.Model;
	using RemoteObjects.ObjectTree.UserManagement;

	/// <summary>
	/// The database tree of the main window: the server's model databases, in the open one its
	/// reference models (the active one with its languages and models), users and groups. It
	/// follows the server's changes through the workspace's change polling. Its context menu is
	/// handed to every loaded plug-in before it pops up.
	/// </summary>
	public class DatabaseExplorer : UserControl, IRemoteObserver, IObserver
	{
		private global::Session.Session _session;
		private TreeView _tree_view;
		private PlugInFriendlyContextMenu _context_menu;
		private Workspace _workspace;
		/// <summary>
		/// These are the objects registered with the client user session, kept so that
		/// StopObserving can unregister exactly them. The list is refilled on every rebuild.
		/// </summary>
		private List<IObjectOfInterest> _observed = new List<IObjectOfInterest>();

		public DatabaseExplorer(global::Session.Session session)
		{
			_session = session;

			_tree_view = new TreeView();
			_tree_view.Dock = DockStyle.Fill;
			_tree_view.HideSelection = false;
			_tree_view.ImageList = H2Std.ImageList;
			_tree_view.MouseDown += new MouseEventHandler(TreeView_MouseDown);
			_tree_view.DoubleClick += new EventHandler(TreeView_DoubleClick);
			_tree_view.AfterLabelEdit += new NodeLabelEditEventHandler(TreeView_AfterLabelEdit);
			this.Controls.Add(_tree_view);

			_context_menu = new PlugInFriendlyContextMenu();
			_context_menu.Popup += new EventHandler(ContextMenu_Popup);
			_tree_view.ContextMenu = _context_menu;
		}

		public TreeView TreeView
		{
			get { return _tree_view; }
		}

		/// <summary>
		/// The connected workspace shown; null shows an empty tree.
		/// </summary>
		public Workspace Workspace
		{
			get { return _workspace; }
			// StopObserving reads _workspace, so it has to run before the new value is assigned.
			// Otherwise the old session's registrations would be left behind.
			set {
				if (_workspace != null) {
					_workspace.UnregisterObserver(this);
				}
				StopObserving();
				_workspace = value;
				if (_workspace != null) {
					_workspace.RegisterObserver(this);
				}
				RefreshView();
			}
		}

		/// <summary>
		/// Builds the tree anew with the 009 generators, keeping expanded and selected nodes.
		/// </summary>
		public void RefreshView()
		{
			// Nodes are new objects after a rebuild, so expansion is remembered by FullPath. Two
			// nodes with the same path are both restored.
			Dictionary<string, bool> expanded = new Dictionary<string, bool>();
			CollectExpanded(_tree_view.Nodes, expanded);
			TreeNode selected = _tree_view.SelectedNode;
			object selected_tag = selected == null ? null : selected.Tag;
			string selected_path = selected == null ? null : selected.FullPath;

			// Every rebuild drops all registrations. ObserveOpenDatabase registers again, but only
			// for the current database.
			StopObserving();
			_tree_view.BeginUpdate();
			_tree_view.Nodes.Clear();
			// Without a user session the tree stays empty.
			if (_workspace != null && _workspace.ClientUserSession != null) {
				foreach (ModelDB_DTO model_db in _workspace.ModelDBs) {
					TreeNode node = new ModelDBTreeNodeGenerator(_workspace, model_db).Generate();
					// Only the current database gets the user and group nodes and is observed. The
					// others show just their generated node.
					if (model_db == _workspace.CurrentModelDB) {
						AddUsers(node);
						ObserveOpenDatabase();
						node.Expand();
					}
					_tree_view.Nodes.Add(node);
				}
			}
			RestoreExpanded(_tree_view.Nodes, expanded);
			_tree_view.EndUpdate();

			// String tags mark category nodes rather than server objects, so such a node is found
			// again by its path. Other tags are matched by reference first, with the path as
			// fallback. A null result clears the selection.
			TreeNode reselect = selected_tag is string ? null : FindNode(_tree_view.Nodes, selected_tag);
			if (reselect == null && selected_path != null) {
				reselect = FindNodeByPath(_tree_view.Nodes, selected_path);
			}
			_tree_view.SelectedNode = reselect;
		}

		/// <summary>
		/// The node whose Tag is the given object, or null.
		/// </summary>
		public TreeNode FindNode(TreeNodeCollection nodes, object tag)
		{
			// Tags are compared by reference, depth first, and the first match wins.
			if (tag == null) {
				return null;
			}
			foreach (TreeNode node in nodes) {
				if (node.Tag == tag) {
					return node;
				}
				TreeNode found = FindNode(node.Nodes, tag);
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		#region commands

		public IRefModel NewRefModel()
		{
			IObjectTreeRoot root = _workspace.ObjectTreeRoot;
			List<string> names = new List<string>();
			foreach (IRefModel ref_model in root.RefModels) {
				names.Add(ref_model.Name);
			}
			IRefModel created = null;
			// created stays null when the server refuses. ShowCreated then only refreshes, and
			// null is returned.
			Execute(delegate { created = root.NewRefModel(UniqueName("Neues Referenzmodell", names)); });
			ShowCreated(created);
			return created;
		}

		public ILanguage NewLanguage(IRefModel ref_model)
		{
			// A language can only be added to the current reference model, so another one is
			// activated first.
			if (_workspace.CurrentRefModel != ref_model) {
				_workspace.ActivateRefModel(ref_model);
			}
			List<string> names = new List<string>();
			foreach (ILanguage language in ref_model.Languages) {
				names.Add(language.Name);
			}
			ILanguage created = null;
			Execute(delegate { created = ref_model.NewLanguage(UniqueName("Neue Sprache", names)); });
			ShowCreated(created);
			return created;
		}

		public IModel NewModel(ILanguage language)
		{
			if (_workspace.CurrentRefModel != language.RefModel) {
				_workspace.ActivateRefModel(language.RefModel);
			}
			List<string> names = new List<string>();
			foreach (IModel model in language.Models) {
				names.Add(model.Name);
			}
			IModel created = null;
			Execute(delegate { created = language.NewModel(UniqueName("Neues Modell", names)); });
			ShowCreated(created);
			return created;
		}

		/// <summary>
		/// Deletes the reference model, language or model of the node.
		/// </summary>
		public void Delete(TreeNode node)
		{
			IRefModel ref_model = node.Tag as IRefModel;
			ILanguage language = node.Tag as ILanguage;
			IModel model = node.Tag as IModel;
			Execute(delegate {
				if (ref_model != null) {
					// The open reference model is closed before it is deleted.
					if (_workspace.CurrentRefModel == ref_model) {
						_workspace.DeactivateRefModel();
					}
					_workspace.ObjectTreeRoot.DeleteRefModel(ref_model);
				} else if (language != null) {
					language.RefModel.DeleteLanguage(language);
				} else if (model != null) {
					model.Language.DeleteModel(model);
				}
			});
			// The tree is rebuilt even when the server refused the change.
			RefreshView();
		}

		/// <summary>
		/// Renames the reference model, language or model of the node.
		/// </summary>
		public void Rename(TreeNode node, string name)
		{
			INameable nameable = node.Tag as INameable;
			// A null or empty name is ignored without a rebuild.
			if (nameable == null || String.IsNullOrEmpty(name)) {
				return;
			}
			Execute(delegate { nameable.Name = name; });
			RefreshView();
		}

		/// <summary>
		/// Numbering starts at 2. With "Neues Modell" and "Neues Modell 2" taken, the result is
		/// "Neues Modell 3".
		/// </summary>
		private static string UniqueName(string name, List<string> names)
		{
			string unique = name;
			for (int i = 2; names.Contains(unique); i++) {
				unique = name + " " + i;
			}
			return unique;
		}

		/// <summary>
		/// Runs a change on the server; a refusal is shown as the editors show it.
		/// </summary>
		private void Execute(MethodInvoker action)
		{
			// Only locking and rights refusals are caught; any other exception reaches the caller.
			try {
				action();
			} catch (LockingNotPossibleRemotingException ex) {
				MessageBox.Show(ex.Message, "Zugriffsverletzung:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			} catch (InsufficientRightsRemotingException ex) {
				MessageBox.Show(ex.Message, "Zugriffsrechteverletzung", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Shows a new object selected, with its name open for editing.
		/// </summary>
		private void ShowCreated(object created)
		{
			// The tree is rebuilt first so that a node for the new object exists to be found.
			RefreshView();
			TreeNode node = FindNode(_tree_view.Nodes, created);
			if (node == null) {
				return;
			}
			_tree_view.SelectedNode = node;
			BeginRename(node);
		}

		private void BeginRename(TreeNode node)
		{
			// the tree may have been rebuilt since the menu opened
			node = FindNode(_tree_view.Nodes, node.Tag);
			if (node == null) {
				return;
			}
			// Label editing is switched on only for this one edit; AfterLabelEdit switches it off
			// again.
			_tree_view.LabelEdit = true;
			node.EnsureVisible();
			node.BeginEdit();
		}

		#endregion commands

		#region observation

		private void ObserveOpenDatabase()
		{
			// The root and all reference models are observed, but languages only of the current
			// reference model.
			Observe(_workspace.ObjectTreeRoot);
			foreach (IRefModel ref_model in _workspace.ObjectTreeRoot.RefModels) {
				Observe(ref_model);
			}
			if (_workspace.CurrentRefModel != null) {
				foreach (ILanguage language in _workspace.CurrentRefModel.Languages) {
					Observe(language);
				}
			}
		}

		private void Observe(IObjectOfInterest ooi)
		{
			_workspace.ClientUserSession.RegisterObserver(this, ooi);
			_observed.Add(ooi);
		}

		private void StopObserving()
		{
			// Without a session nothing can be unregistered, but the list is still cleared.
			if (_workspace != null && _workspace.ClientUserSession != null) {
				foreach (IObjectOfInterest ooi in _observed) {
					_workspace.ClientUserSession.UnregisterObserver(this, ooi);
				}
			}
			_observed.Clear();
		}

		public void NotifyOnChange(IObjectOfInterest ooi)
		{
			// Any change rebuilds the whole tree, not just the affected node.
			RefreshView();
		}

		public void NotifyOnDestruct(IObjectOfInterest ooi)
		{
			RefreshView();
		}

		void IObserver.NotifyOnChange(IObservable ooi)
		{
			RefreshView();
		}

		/// <summary>
		/// The workspace's destruct notice is ignored; only its changes refresh the view.
		/// </summary>
		void IObserver.NotifyOnDestruct(IObservable ooi)
		{
		}

		#endregion observation

		private void AddUsers(TreeNode db_node)
		{
			TreeNode users = TreeNodeGenerator.GetFrom("Benutzer", "user");
			// The tag is a string so that RefreshView finds this node again by path.
			users.Tag = "Benutzer";
			foreach (IUser user in _workspace.ObjectTreeRoot.Users) {
				users.Nodes.Add(new UserTreeNodeGenerator(_workspace, user).Generate());
			}
			TreeNode groups = TreeNodeGenerator.GetFrom("Benutzergruppen", "users");
			groups.Tag = "Benutzergruppen";
			foreach (IUserGroup group in _workspace.ObjectTreeRoot.UserGroups) {
				groups.Nodes.Add(new UserGroupTreeNodeGenerator(_workspace, group).Generate());
			}
			db_node.Nodes.Add(users);
			db_node.Nodes.Add(groups);
		}

		private static void CollectExpanded(TreeNodeCollection nodes, Dictionary<string, bool> expanded)
		{
			foreach (TreeNode node in nodes) {
				if (node.IsExpanded) {
					expanded[node.FullPath] = true;
				}
				CollectExpanded(node.Nodes, expanded);
			}
		}

		private static void RestoreExpanded(TreeNodeCollection nodes, Dictionary<string, bool> expanded)
		{
			foreach (TreeNode node in nodes) {
				if (expanded.ContainsKey(node.FullPath)) {
					node.Expand();
				}
				RestoreExpanded(node.Nodes, expanded);
			}
		}

		private static TreeNode FindNodeByPath(TreeNodeCollection nodes, string path)
		{
			foreach (TreeNode node in nodes) {
				if (node.FullPath == path) {
					return node;
				}
				TreeNode found = FindNodeByPath(node.Nodes, path);
				if (found != null) {
					return found;
				}
			}
			return null;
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

		/// <summary>
		/// A double click opens a model database or reference model, or closes the open reference
		/// model.
		/// </summary>
		private void TreeView_DoubleClick(object sender, EventArgs e)
		{
			TreeNode node = _tree_view.SelectedNode;
			if (node == null || _workspace == null) {
				return;
			}
			if (node.Tag is ModelDB_DTO) {
				OpenModelDB((ModelDB_DTO)node.Tag);
			} else if (node.Tag is IRefModel) {
				// A double click toggles the current reference model.
				if (_workspace.CurrentRefModel == node.Tag) {
					_workspace.DeactivateRefModel();
				} else {
					_workspace.ActivateRefModel((IRefModel)node.Tag);
					// The node is looked up again by its tag, since the tree may have been rebuilt
					// in the meantime.
					TreeNode opened = FindNode(_tree_view.Nodes, node.Tag);
					if (opened != null) {
						opened.Expand();
					}
				}
			} else if (node.Tag is ILanguage) {
				OpenLanguageEditor((ILanguage)node.Tag);
			} else if (node.Tag is IModel) {
				OpenModelEditor((IModel)node.Tag);
			}
		}

		/// <summary>
		/// Opens the model editor on the model, bound to the main window's property grid; its
		/// "Weiteren Modelleditor öffnen" opens one more editor the same way.
		/// </summary>
		public ModelEditor.ModelEditorForm OpenModelEditor(IModel model)
		{
			H2Toolset.MainFrame.MainForm main = FindForm() as H2Toolset.MainFrame.MainForm;
			// Outside the main window the editor gets no property grid and is shown without an
			// owner.
			ModelEditor.ModelEditorForm editor = new ModelEditor.ModelEditorForm(_workspace, model, main == null ? null : main.PropertyGrid, delegate(IModel m) { OpenModelEditor(m); });
			editor.Show(main);
			return editor;
		}

		/// <summary>
		/// Opens the language editor on the language; it edits in the main window's property grid.
		/// </summary>
		public LanguageEditor.LanguageEditorForm OpenLanguageEditor(ILanguage language)
		{
			H2Toolset.MainFrame.MainForm main = FindForm() as H2Toolset.MainFrame.MainForm;
			LanguageEditor.LanguageEditorForm editor = new LanguageEditor.LanguageEditorForm(_workspace, language, main == null ? null : main.PropertyGrid);
			editor.Show(main);
			return editor;
		}

		/// <summary>
		/// The configuration editors work on the workspace's current reference model: it is made
		/// the current one first. They edit in the main window's property grid.
		/// </summary>
		public Configuration.ConfigParamEditor.ConfigParamEditorForm OpenConfigParamEditor(IRefModel ref_model)
		{
			H2Toolset.MainFrame.MainForm main = FindForm() as H2Toolset.MainFrame.MainForm;
			// The editor takes no reference model of its own, so the one to edit must be the
			// current one.
			if (_workspace.CurrentRefModel != ref_model) {
				_workspace.ActivateRefModel(ref_model);
			}
			Configuration.ConfigParamEditor.ConfigParamEditorForm editor = new Configuration.ConfigParamEditor.ConfigParamEditorForm(_workspace, main == null ? null : main.PropertyGrid);
			editor.Show(main);
			return editor;
		}

		public Configuration.TermEditor.TermEditorForm OpenTermEditor(IRefModel ref_model)
		{
			H2Toolset.MainFrame.MainForm main = FindForm() as H2Toolset.MainFrame.MainForm;
			if (_workspace.CurrentRefModel != ref_model) {
				_workspace.ActivateRefModel(ref_model);
			}
			Configuration.TermEditor.TermEditorForm editor = new Configuration.TermEditor.TermEditorForm(_workspace, main == null ? null : main.PropertyGrid);
			editor.Show(main);
			return editor;
		}

				private void OpenModelDB(ModelDB_DTO model_db)
		{
			// Opening the database that is already open does nothing. Otherwise the old connection
			// is closed before the new one is made.
			if (_workspace.CurrentModelDB == model_db) {
				return;
			}
			_workspace.DisconnectFromDatabase();
			_workspace.ConnectToDatabase(model_db);
			RefreshView();
		}

		private void TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// the tree is rebuilt with the name the server holds
			e.CancelEdit = true;
			// Switched back off so that labels can only be edited through BeginRename.
			_tree_view.LabelEdit = false;
			if (e.Label != null) {
				Rename(e.Node, e.Label);
			}
		}

		private void ContextMenu_Popup(object sender, EventArgs e)
		{
			// The menu is rebuilt on every popup. With no selection it stays empty and no plug-in
			// is called.
			_context_menu.MenuItems.Clear();
			TreeNode node = _tree_view.SelectedNode;
			if (node == null) {
				return;
			}
			AddCommands(node);
			IEnumerator<PlugInWrapper> loaded = _session.PlugIns.LoadedPlugIns;
			while (loaded.MoveNext()) {
				// Only plug-ins of type GenericPlugIn get the menu.
				GenericPlugIn plug_in = loaded.Current.PlugIn as GenericPlugIn;
				if (plug_in != null) {
					plug_in.DatabaseExplorerContextMenuPopup(this, _context_menu);
				}
			}
		}

		/// <summary>
		/// The explorer's own commands for the node: new, rename and delete of reference models,
		/// languages and models.
		/// </summary>
		private void AddCommands(TreeNode node)
		{
			if (node.Tag is ModelDB_DTO) {
				ModelDB_DTO model_db = (ModelDB_DTO)node.Tag;
				// A database that is not open offers only the command to open it.
				if (_workspace.CurrentModelDB != model_db) {
					AddItem("Datenbank öffnen", delegate { OpenModelDB(model_db); });
					return;
				}
				AddItem("Neues Referenzmodell", delegate { NewRefModel(); });
			}
			IRefModel ref_model = node.Tag as IRefModel;
			if (ref_model != null) {
				if (_workspace.CurrentRefModel == ref_model) {
					AddItem("Schließen", delegate { _workspace.DeactivateRefModel(); });
				} else {
					AddItem("Öffnen", delegate { _workspace.ActivateRefModel(ref_model); });
				}
				AddItem("Neues Referenzmodell", delegate { NewRefModel(); });
				AddItem("Neue Sprache", delegate { NewLanguage(ref_model); });
				AddItem("Konfigurationsparameter bearbeiten", delegate { OpenConfigParamEditor(ref_model); });
				AddItem("Termeditor öffnen", delegate { OpenTermEditor(ref_model); });
			}
			// The "Sprachen" node adds languages to the current reference model.
			if ("Sprachen".Equals(node.Tag)) {
				AddItem("Neue Sprache", delegate { NewLanguage(_workspace.CurrentRefModel); });
			}
			ILanguage language = node.Tag as ILanguage;
			if (language != null) {
				AddItem("Spracheditor öffnen", delegate { OpenLanguageEditor(language); });
				AddItem("Neues Modell", delegate { NewModel(language); });
			}
			IModel model = node.Tag as IModel;
			if (model != null) {
				AddItem("Modelleditor öffnen", delegate { OpenModelEditor(model); });
			}
			if (node.Tag is IRefModel || node.Tag is ILanguage || node.Tag is IModel) {
				AddItem("Umbenennen", delegate { BeginRename(node); });
				AddItem("Löschen", delegate { Delete(node); });
			}
		}

		private void AddItem(string text, MethodInvoker handler)
		{
			// The handler is wrapped because MenuItem expects an EventHandler.
			_context_menu.MenuItems.Add(new MenuItem(text, delegate { handler(); }));
		}
	}
}
