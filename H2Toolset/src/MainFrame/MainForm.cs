namespace H2Toolset.MainFrame
{
	using System;
	using System.Windows.Forms;
	using global::Session.AppData;
	using global::Session.PlugIns;
	using global::Session.Settings;

	/// <summary>
	/// Main window: the database explorer on the left, the property grid of the selected object on
	/// the right, and the menu for the settings dialog and quitting.
	/// </summary>
	public class MainForm : PlugInFriendlyForm
	{
		private global::Session.Session _session;
		private H2Toolset.DatabaseExplorer.DatabaseExplorer _database_explorer;
		private PropertyGrid _property_grid;
		private Workspace _workspace;
		private MenuItem _menu_log_on;
		private MenuItem _menu_log_off;
		private MenuItem _menu_user_management;

		public MainForm(global::Session.Session session)
		{
			_session = session;

			Text = "H2Toolset";
			ClientSize = new System.Drawing.Size(800, 560);
			StartPosition = FormStartPosition.CenterScreen;

			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;

			_database_explorer = new H2Toolset.DatabaseExplorer.DatabaseExplorer(session);
			_database_explorer.Dock = DockStyle.Fill;
			split.Panel1.Controls.Add(_database_explorer);

			_property_grid = new PropertyGridEx.PropertyGridEx();
			_property_grid.Dock = DockStyle.Fill;
			split.Panel2.Controls.Add(_property_grid);
			Controls.Add(split);
			split.SplitterDistance = 300;

			MenuItem menu_file = new MenuItem("&Datei");
			_menu_log_on = new MenuItem("&Verbinden...", new EventHandler(MenuLogOn_Click));
			_menu_log_off = new MenuItem("&Trennen", new EventHandler(MenuLogOff_Click));
			_menu_log_off.Enabled = false;
			menu_file.MenuItems.Add(_menu_log_on);
			menu_file.MenuItems.Add(_menu_log_off);
			_menu_user_management = new MenuItem("&Benutzerverwaltung...", new EventHandler(MenuUserManagement_Click));
			_menu_user_management.Enabled = false;
			menu_file.MenuItems.Add(_menu_user_management);
			menu_file.MenuItems.Add(new MenuItem("-"));
			menu_file.MenuItems.Add(new MenuItem("&Einstellungen...", new EventHandler(MenuSettings_Click)));
			menu_file.MenuItems.Add(new MenuItem("-"));
			menu_file.MenuItems.Add(new MenuItem("&Beenden", new EventHandler(MenuQuit_Click)));
			Menu = new MainMenu(new MenuItem[] { menu_file });
		}

		public global::Session.Session Session
		{
			get { return _session; }
		}

		public H2Toolset.DatabaseExplorer.DatabaseExplorer DatabaseExplorer
		{
			get { return _database_explorer; }
		}

		public PropertyGrid PropertyGrid
		{
			get { return _property_grid; }
		}

		/// <summary>
		/// The connected workspace, null while not logged on.
		/// </summary>
		public Workspace Workspace
		{
			get { return _workspace; }
			set {
				_workspace = value;
				_database_explorer.Workspace = value;
				_menu_log_on.Enabled = (value == null);
				_menu_log_off.Enabled = (value != null);
				_menu_user_management.Enabled = (value != null);
				Text = (value == null) ? "H2Toolset" : "H2Toolset - " + value.CurrentServer.Name + " - " + value.Title;
			}
		}

		/// <summary>
		/// Opens the log-on dialog and shows the connected workspace.
		/// </summary>
		public void LogOn()
		{
			LogOnForm log_on = new LogOnForm(_session);
			if (log_on.ShowDialog(this) == DialogResult.OK) {
				Workspace = log_on.Workspace;
			}
		}

		/// <summary>
		/// Disconnects from the server, releasing the locks held.
		/// </summary>
		public void LogOff()
		{
			Workspace workspace = _workspace;
			if (workspace == null) {
				return;
			}
			Workspace = null;
			workspace.DisconnectFromServer();
			_session.AppData.CloseWorkspace(workspace);
		}

		private void MenuLogOn_Click(object sender, EventArgs e)
		{
			LogOn();
		}

		private void MenuLogOff_Click(object sender, EventArgs e)
		{
			LogOff();
		}

		protected override void OnClosed(EventArgs e)
		{
			LogOff();
			base.OnClosed(e);
		}

		private void MenuUserManagement_Click(object sender, EventArgs e)
		{
			new UserManagement.UserManagementWindow(_workspace).ShowDialog(this);
		}

		private void MenuSettings_Click(object sender, EventArgs e)
		{
			SettingsForm settings_form = new SettingsForm(_session.Settings);
			settings_form.InitUI();
			settings_form.IdentifyMonitoredControls();
			settings_form.ShowDialog(this);
		}

		private void MenuQuit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
