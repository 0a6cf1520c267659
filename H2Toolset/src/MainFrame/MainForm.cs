namespace H2Toolset.MainFrame
{
	using System;
	using System.Windows.Forms;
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

			_property_grid = new PropertyGrid();
			_property_grid.Dock = DockStyle.Fill;
			split.Panel2.Controls.Add(_property_grid);
			Controls.Add(split);
			split.SplitterDistance = 300;

			MenuItem menu_file = new MenuItem("&Datei");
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
