namespace H2Toolset.PlugIns
{
	using global::PlugIns.Interfaces;
	using global::Session.PlugIns;
	using global::Session.PlugIns.Interfaces;

	/// <summary>
	/// Base class of the plug-ins. The host hands itself over in Init; the database explorer calls
	/// OnDatabaseExplorerContextMenuPopup of every loaded plug-in when its context menu opens.
	/// </summary>
	public abstract class GenericPlugIn : IGenericPlugIn
	{
		private IGenericHost _host;

		public abstract string Name
		{
			get;
		}

		public virtual global::PlugIns.Version Version
		{
			get { return new global::PlugIns.Version("1.0"); }
		}

		public virtual string Author
		{
			get { return ""; }
		}

		public virtual string Description
		{
			get { return ""; }
		}

		/// <summary>
		/// Version of the plug-in interface this plug-in was written for.
		/// </summary>
		public virtual global::PlugIns.Version SupportVersion
		{
			get { return new global::PlugIns.Version("1.0"); }
		}

		/// <summary>
		/// Keeps the host; a host that is not an IGenericHost is refused.
		/// </summary>
		public virtual bool Init(IHost host)
		{
			_host = host as IGenericHost;
			return _host != null;
		}

		public virtual bool ShutDown()
		{
			_host = null;
			return true;
		}

		public virtual bool SetupAble
		{
			get { return false; }
		}

		public virtual void Setup()
		{
		}

		protected IGenericHost Host
		{
			get { return _host; }
		}

		/// <summary>
		/// The main window of the session, e.g. as owner of the plug-in's dialogs.
		/// </summary>
		protected PlugInFriendlyForm MainWnd
		{
			get { return _host.Session.AppData.MainWnd; }
		}

		/// <summary>
		/// Called before the context menu of the database explorer pops up; add menu items here.
		/// </summary>
		protected virtual void OnDatabaseExplorerContextMenuPopup(
			H2Toolset.DatabaseExplorer.DatabaseExplorer db_explorer,
			PlugInFriendlyContextMenu context_menu)
		{
		}

		internal void DatabaseExplorerContextMenuPopup(
			H2Toolset.DatabaseExplorer.DatabaseExplorer db_explorer,
			PlugInFriendlyContextMenu context_menu)
		{
			OnDatabaseExplorerContextMenuPopup(db_explorer, context_menu);
		}
	}
}
