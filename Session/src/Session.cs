/*
 * Builds the application session on top of BaseSession: it reads display and loading options from
 * settings, creates the application data and plug-in manager, sets up the remoting connection
 * provider and loads the known servers from an INI file. Only the owner object passed at
 * construction may later hand over the main window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BaseGeneric.Session;
using PlugIns.Interfaces;
using Session.Settings;
using Session.PlugIns;
using Session.PlugIns.Interfaces;
using RemoteClient;
using RemoteObjects.ObjectTree.Configuration;
using Session.AppData;
using Win32;

namespace Session
{
	public class Session : BaseSession
	{
        object _owner;
        AppData.AppData _appData;
		PlugIns.PlugIns _plugins;
        RemotingConnectionProvider _connectionProvider;
        bool _loadAllFlag;
        Dictionary<string, ServerEntry> _serverEntryList;
        bool _demo;

        public Session(
            object owner, 
            string app_name, 
            string app_version,
            IHost plug_in_host,
            bool demo)
			:
			base(app_name, app_version)
        {
            _owner = owner;

            _demo = demo;
		
            // Popup bubbles are shown only when the setting is exactly "1"; the time factor is
            // applied only if its text parses as a float, otherwise the existing default stays.
            BaseUI.GUI.PopupBubbleProperties.ShowPopupBubbles = (Settings.GetValue("PopupBubbleShowFlag", "1", true) == "1");
			string popup_bubble_time_factor = Settings.GetValue("PopupBubbleTimeFactor", "1.0", true);
			float time_factor;
			if (SettingsContentPreferences.String2Float(popup_bubble_time_factor, out time_factor))
				BaseUI.GUI.PopupBubbleProperties.DefaultTimeFactor = time_factor;

            string plug_in_path = Settings.GetValue("PlugInPath", "PlugIns", true);
			string plug_in_types = Settings.GetValue("PlugInTypes", typeof(IGenericPlugIn).FullName, true);
			// Only the exact text "1" turns loading of all objects on; Workspace passes this flag
			// when fetching an object tree.
			_loadAllFlag = Settings.GetValue("LoadAllFlag", "0", true).Equals("1");

			// Settings are flushed once all values have been requested, before the dependent
			// objects are built.
			Settings.Flush();

            _appData = new AppData.AppData(this);
            _plugins = new PlugIns.PlugIns(this, plug_in_host);
            
            _connectionProvider = new RemotingConnectionProvider(Application.StartupPath + @"\Settings\ClientRemotingConfig.ini");

            _serverEntryList = new Dictionary<string, ServerEntry>();

            IniFile server_list_file = new IniFile(Application.StartupPath + @"\Settings\Serverlist.ini");

            string[] sections = server_list_file.GetAllSections();
            // Each INI section becomes one ServerEntry keyed by its Section; Dictionary.Add throws
            // if two entries share a key.
            foreach (String section in sections)
            {
                ServerEntry server_entry = new ServerEntry(section);
                ServerEntryList.Add(server_entry.Section, server_entry);
            }
        }
        internal Object Owner
        {
            get { return _owner; }
        }

        public AppData.AppData AppData
        {
            get { return _appData; }
        }

        public PlugIns.PlugIns PlugIns
        {
            get { return _plugins; }
        }

        public RemotingConnectionProvider ConnectionProvider
        {   
            get { return _connectionProvider; }
        }

        public bool LoadAllFlag
        {
            get { return _loadAllFlag; }
            set { _loadAllFlag = value; }
        }

        public Dictionary<string, ServerEntry> ServerEntryList
        {
            get { return _serverEntryList; }
        }

        public bool Demo
        {
            get { return _demo; }
        }

        public void SetMainWnd(Object owner, PlugInFriendlyForm main_wnd)
        {
            // Reference comparison: only the exact object given to the constructor passes,
            // anything else gets ArgumentException.
            if (owner != _owner)
            {
                throw new System.ArgumentException();
            }
            AppData.SetMainWnd(_owner, main_wnd);
        }
    }
}
