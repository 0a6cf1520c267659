/*
 * Sets up the session's application data: the workspace list, a logger named after the session's
 * application name and the main window reference. The same logger becomes the process-wide global
 * logger, and a session-start entry is written as soon as the component is built. Workspaces are
 * created and closed only through this class, and each change is logged. Only the session's owner
 * can set the main window.
 */
using System;
using System.Collections.Generic;
using BaseGeneric.Session;
using BaseGeneric.Logging;
using PlugIns;
using Session.PlugIns;

namespace Session.AppData
{
    public class AppData : SessionComponent
    {
        public AppData( Session session )
            : base( session )
        {
            _workspaces = new List<Workspace>();
            // This one logger instance serves both as the global logger and as this component's
            // logger, so entries from anywhere end up in the same log.
            BaseGeneric.Session.Logger logger = new BaseGeneric.Session.Logger( base.Session.AppName );
            BaseGeneric.Logging.Logger.GlobalLogger = logger;
            _logger     = logger;
            _logger.Log( "******* Session-Beginn " + DateTime.Now.ToString() + " *******" );
        }

        public PlugInFriendlyForm MainWnd
        {
            get { return _main_wnd; }
        }

        public BaseGeneric.Logging.Logger Logger
        {
            get { return _logger; }
        }

        internal void SetMainWnd( object owner, PlugInFriendlyForm main_wnd )
        {
            // Only a caller that passes the session's Owner object may set the main window; any
            // other object gets an ArgumentException.
            if( owner != ( (Session)base.Session ).Owner ) throw new ArgumentException();
            _main_wnd = main_wnd;
        }

        public IEnumerator<Workspace> GetWorkspaces()
        {
            // The enumerator runs over the live list, so creating or closing a workspace while
            // enumerating invalidates it.
            return _workspaces.GetEnumerator();
        }

        public Workspace CreateWorkspace()
        {
            Workspace ws = new Workspace( (Session)base.Session );
            _workspaces.Add( ws );
            _logger.Log( "Neuer Arbeitsbereich angelegt.", LogEntry.LogType.Info );
            return ws;
        }

        public void CloseWorkspace( Workspace workspace )
        {
            // List.Remove does nothing for a workspace that is not in the list, but the close
            // message is still logged.
            _workspaces.Remove( workspace );
            _logger.Log( "Arbeitsbereich wurde geschlossen.", LogEntry.LogType.Info );
        }


        private List<Workspace> _workspaces;
        private PlugInFriendlyForm _main_wnd;
        private BaseGeneric.Logging.Logger _logger;
    }
}
