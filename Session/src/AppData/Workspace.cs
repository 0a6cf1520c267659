/*
 * Holds one user's session state against a remote server: the connection, chosen server, model
 * database list, open database with its object tree, active reference model and editor locks.
 * Setup goes downward (connection, ConnectToDatabase, ActivateRefModel), and each teardown step
 * clears its own level and those below before notifying observers. A Windows Forms timer, started
 * and stopped by the connection's events, polls for remote changes on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RemoteClient;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.Connection;
using BaseGeneric.Observer;
using Session.Settings;

namespace Session.AppData
{
	/// <summary>
	/// This class represents the data which a user edites during an application session. It
	/// also provides infrastructure to sundly several data areas.
	/// </summary>
	public class Workspace : Observable
	{
		/// <summary>
		/// Polling period in milliseconds, used when the GetChangesInterval setting is absent or
		/// not a valid integer.
		/// </summary>
		private const int GetChangesIntervalDefault = 5000;
		private IRemotingConnection _connection;
		private ServerEntry _currentServer;
		private ModelDB_DTO _current_model_db = null;
		private IRefModel _current_ref_model;
		private IList<ModelDB_DTO> _model_dbs = new List<ModelDB_DTO>();
		private Session _session;
		private IObjectTreeRoot _current_object_tree_root;
        /// <summary>
        /// Filled by callers through LockedObjects; this class only releases and empties it.
        /// </summary>
        private IList<IEditorLockable> _locked_objects;
		private Timer _timer;

		internal Workspace(Session session)
		{
            _locked_objects = new List<IEditorLockable>();
       		_session = session;
			_current_object_tree_root = null;

			_timer = new Timer();
			int getChangesInterval = GetChangesIntervalDefault;
			try
			{
				// A setting that Int32.Parse rejects, such as "5s" or a number beyond Int32 range,
				// throws here and leaves the 5000 ms default.
				getChangesInterval = Int32.Parse(_session.Settings.GetValue("GetChangesInterval", GetChangesIntervalDefault.ToString(), true));
			}
			catch(Exception exc)
			{
			}
			_timer.Interval = getChangesInterval;
		}

		public ClientUserSession ClientUserSession
		{
			get
			{
				// Derived from the connection on each read, so it becomes null once the connection
				// field is cleared.
				if (Connection == null)
					return null;
				
                return Connection.ClientUserSession;
			}
		}

		public IRemotingConnection Connection
		{
			get
			{
				return _connection;
			}
			set
			{
                // Clearing detaches the timer handlers from the old connection before dropping it;
                // a new connection is stored first so the handlers attach to it.
                if (value == null)
                {
				    _connection.OnConnect  -= new OnConnectEventHandler(StartGettingRemoteChanges);
                    _connection.OnDisconnect -= new OnDisconnectEventHandler(StopGettingRemoteChanges);
                    _connection = value;
                }
                else
                {
				    _connection = value;
				    _connection.OnConnect  += new OnConnectEventHandler(StartGettingRemoteChanges);
                    _connection.OnDisconnect += new OnDisconnectEventHandler(StopGettingRemoteChanges);
                }
			}
		}

        public ServerEntry CurrentServer
		{
			get
			{
				return _currentServer;
			}
			set
			{
				_currentServer = value;
			}
		}

        public ModelDB_DTO CurrentModelDB
		{
			get
			{
				return _current_model_db;
			}
		}

		public IList<ModelDB_DTO> ModelDBs
		{
			get
			{
				return _model_dbs;
			}
			set
			{
				_model_dbs = value;
			}
		}

		public IObjectTreeRoot ObjectTreeRoot
		{
			get
			{
				return _current_object_tree_root;
			}
		}

		public IRefModel CurrentRefModel
		{
			get
			{
				return _current_ref_model;
			}
		}

		public string Title
		{
			get
			{
				if (_current_model_db == null)
					return "";

				return _current_model_db.Name;
			}
		}

		public Session Session
		{
			get
			{
				return _session;
			}
		}
    			
		public bool ConnectedToDatabase
		{
			get
			{
				return (_current_model_db != null);
			}
		}

		public IList<IEditorLockable> LockedObjects
		{
		    get
		    {
		        return _locked_objects;
		    }
		}

        public void StartGettingRemoteChanges()
        {
            if (ClientUserSession == null) return;
            
            // The Enabled check keeps repeated connect events from adding the Tick handler twice.
            if (_timer.Enabled) return;

			_timer.Tick += new EventHandler(ClientUserSession.GetRemoteChangesAsynchronously);
			_timer.Start();
        }

        public void StopGettingRemoteChanges()
        {
            if (ClientUserSession == null) return;
            
            if (!_timer.Enabled) return;

			_timer.Stop();
            // Removal works with a new delegate because delegates compare equal by target and
            // method, as long as ClientUserSession is the same object.
            _timer.Tick -= new EventHandler(ClientUserSession.GetRemoteChangesAsynchronously);

        }

		public bool ConnectToDatabase(ModelDB_DTO model_db)
		{
			// Only one database may be open at a time; callers must call DisconnectFromDatabase
			// first.
			if (ConnectedToDatabase)
				throw new InvalidOperationException("ConnectToDatabase " + model_db.Name);

            if (ClientUserSession == null)
                return false;

			// The tree is fetched before the database is recorded, so a throwing fetch leaves the
			// workspace disconnected.
			_current_object_tree_root = ClientUserSession.GetObjectTreeRoot(model_db, Session.LoadAllFlag);
			_current_model_db = model_db;

			return true;
		}

		public bool DisconnectFromDatabase()
		{
			if (!ConnectedToDatabase)
				return false;

            // Locks are released while the database is still recorded, before the references are
            // cleared.
            UnlockLockedObjects();

			_current_object_tree_root = null;
			_current_model_db = null;
            _current_ref_model = null;

            NotifyObservers();

			return true;
		}

        public bool DisconnectFromServer()
		{
            if (ClientUserSession == null)
                return false;

			if (ConnectedToDatabase)
				DisconnectFromDatabase();

            // Shutdown must come before clearing the connection, because ClientUserSession is read
            // through it and would be null afterwards.
            ClientUserSession.ShutDown();
			_connection.Disconnect();
			_connection = null;
			
            _currentServer = null;
			_model_dbs.Clear();

            NotifyObservers();

			return true;
		}

		public bool ActivateRefModel(IRefModel ref_model)
		{
			if (!ConnectedToDatabase)
				return false;

            _current_ref_model = ref_model;
            NotifyObservers();
            
            return true;
		}

		public bool DeactivateRefModel()
		{
			if (CurrentRefModel == null)
				return false;

            UnlockLockedObjects();

            _current_ref_model = null;
            NotifyObservers();

            return true;
		}

		public bool UnlockLockedObjects()
		{
            foreach (IEditorLockable lockable_object in _locked_objects)
            {
                // Every lock is released before the list is emptied; the method returns true in
                // every case.
                lockable_object.ReleaseEditorLock();
            }
            _locked_objects.Clear();
            return true;
		}
	}
}
