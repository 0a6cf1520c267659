/*
 * Client side of a remote user session. It hands out object tree roots, wrapped in a caching tree
 * when the connection enables caching, and relays change notifications from the server to local
 * observers. Observers of cached objects are handed to those objects; for other objects the
 * session keeps a table from object to observer list and registers each object with the server
 * only once. Changes are fetched either synchronously or by an asynchronous call whose callback
 * queues them, and NotifyObservers dequeues one batch per call. Separate reader-writer locks guard
 * the observer table and the change queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Security;
using System.Runtime.Remoting.Services;
using System.Security.Principal;
using System.Threading;
using Security;

using RemoteObjects.Connection;
using RemoteObjects.ObjectTree;

namespace RemoteClient
{
	public class ClientUserSession
	{
		private IRemoteUserSession _remote_user_session;

		/// <summary>
		/// Observer table for objects that are not cached; a key stays only while its list is
		/// non-empty, matching a live server registration.
		/// </summary>
		private Dictionary<IObjectOfInterest, List<IRemoteObserver>> _observers;
		/// <summary>
		/// Batches of changed objects waiting to be delivered, oldest first.
		/// </summary>
		private Queue<IList<IObjectOfInterest>> _changes;

		private ReaderWriterLock _observer_locker;
		private ReaderWriterLock _changes_locker;
		private delegate IList<IObjectOfInterest> GetRemoteChangesDelegate();
		private GetRemoteChangesDelegate _getRemoteChanges;
		private delegate void LoggingDelegate(string message);
		private LoggingDelegate _logging = new LoggingDelegate(Log.Debug);

		private IRemotingConnection _remote_connection;
		/// <summary>
		/// the underlying IRemotingConnection
		/// </summary>
		public IRemotingConnection RemotingConnection { get { return _remote_connection; } }

		public ClientUserSession(IRemoteUserSession remoteUserSession, IRemotingConnection connection)
		{
			_remote_user_session = remoteUserSession;
			_remote_connection = connection;
			_observers = new Dictionary<IObjectOfInterest, List<IRemoteObserver>>();
			_changes = new Queue<IList<IObjectOfInterest>>();
			_observer_locker = new ReaderWriterLock();
			_changes_locker = new ReaderWriterLock();
			// Bound once so it can be invoked both directly and through BeginInvoke.
			_getRemoteChanges = new GetRemoteChangesDelegate(_remote_user_session.GetRemoteChanges);
		}

		public void ShutDown()
		{
			// Server registrations are released before the table is dropped; any error is ignored
			// so shutdown always completes.
			try
			{
				foreach(KeyValuePair<IObjectOfInterest,List<IRemoteObserver>> kp in _observers)
					_remote_user_session.UnregisterObserver(kp.Key);
			}
			catch{}

			_observers = null;
			// From here on, the methods that check the remote session return early or return null.
			_remote_user_session = null;
		}

		/// <summary>
		/// Returns all Databases of the Server
		/// </summary>
		public IList<ModelDB_DTO> GetDBs()
		{
			if (_remote_user_session == null)
				return null;

			return _remote_user_session.GetDBs();
		}

		/// <summary>
		/// Returns the Root of the ObjectTree
		/// </summary>
		/// <returns>root of ObjectTree</returns>
		public IObjectTreeRoot GetObjectTreeRoot(ModelDB_DTO database, bool preloadAllElements)
		{
			if (_remote_user_session == null)
				return null;
			
			// With caching, the remote root is wrapped and, on request, every element is loaded up
			// front; otherwise the remote proxy itself is returned.
			if (_remote_connection.CachingEnabled)
			{
				CachedObjectTree.CObjectTreeRoot root = new CachedObjectTree.CObjectTreeRoot(this, _remote_user_session.GetObjectTreeRoot(database),database);
				if (preloadAllElements)
					root.LoadAll();
				return (IObjectTreeRoot)root;
			}
			return  _remote_user_session.GetObjectTreeRoot(database);
		}

		public void RegisterObserver(IRemoteObserver observer, IObjectOfInterest ooi)
		{
			if (_remote_user_session == null || observer == null || ooi == null)
				return;
			
			if (_remote_connection.CachingEnabled && (ooi is RemoteClient.CachedObjectTree.ICached))
			{
				((RemoteClient.CachedObjectTree.ICached)ooi).RegisterObserver(observer);
				return;
			}

			try
			{
				_observer_locker.AcquireWriterLock(-1);

				// Only the first observer of an object triggers a server registration; adding the
				// same observer twice does nothing, and that early return still releases the lock
				// in finally.
				if (!_observers.ContainsKey(ooi))
				{
					_remote_user_session.RegisterObserver(ooi);
					_observers.Add(ooi, new List<IRemoteObserver>());
				}
				else
					if (_observers[ooi].Contains(observer))
						return;

				_observers[ooi].Add(observer);
				
			}
			finally
			{
				_observer_locker.ReleaseWriterLock();
			}
		}

		public void UnregisterObserver(IRemoteObserver observer, IObjectOfInterest ooi)
		{
			if(_remote_user_session == null || ooi == null || observer == null)
				return;
			
			if (_remote_connection.CachingEnabled && (ooi is RemoteClient.CachedObjectTree.ICached))
			{
				((RemoteClient.CachedObjectTree.ICached)ooi).UnregisterObserver(observer);
				return;
			}

			try
			{
				_observer_locker.AcquireWriterLock(-1);

				if (!_observers.ContainsKey(ooi) || !_observers[ooi].Contains(observer))
					return;

				// The server registration is dropped when the observer being removed is the last
				// one, and the empty entry then leaves the table.
				if (_observers[ooi].Count <= 1)
					_remote_user_session.UnregisterObserver(ooi);

				_observers[ooi].Remove(observer);

				if (_observers[ooi].Count < 1)
					_observers.Remove(ooi);
			}
			finally
			{
				_observer_locker.ReleaseWriterLock();
			}
		}

		private void NotifyObservers()
		{
			IList<IObjectOfInterest> changedOBJ;
			try
			{
				_changes_locker.AcquireWriterLock(-1);

				// Only one batch is delivered per call; further queued batches wait for later
				// calls.
				if (_changes.Count > 0)
					changedOBJ = _changes.Dequeue();
				else
					return;
			}
			finally
			{
				_changes_locker.ReleaseWriterLock();
			}

			if (changedOBJ == null || changedOBJ.Count < 1)
				return;
			else
				foreach (IObjectOfInterest ooi in changedOBJ)
				{
					// The watcher table is copied here under the observer lock.
					List<IRemoteObserver> obs = new List<IRemoteObserver>();
					try
					{
						_observer_locker.AcquireReaderLock(-1);
						if (_observers.ContainsKey(ooi))
							foreach (IRemoteObserver remObserver0 in _observers[ooi])
								obs.Add(remObserver0);
					}
					finally
					{
						_observer_locker.ReleaseReaderLock();
					}
					// Observers are called after the reader lock is released, so an observer may
					// call RegisterObserver or UnregisterObserver, which take the writer lock. An
					// exception from one observer is discarded so the rest are still notified.
					if (obs.Count > 0)
					{
						
						foreach (IRemoteObserver remObserver in obs)
							try
							{
								remObserver.NotifyOnChange(ooi);
							}
							catch
							{
							}
					}
				}
		}

		public void GetRemoteChangesAsynchronously(object sender, EventArgs e)
		{
			// using delegates the identity of the thread gets lost, which requires the principle to get reset manually
			H2Principal origPrincipal = (H2Principal)Thread.CurrentPrincipal;
			Thread.CurrentPrincipal = (System.Security.Principal.IPrincipal)_remote_connection.Principal;
			// The fetch started here finishes on another thread, and its callback queues the
			// result. The NotifyObservers call below usually delivers batches queued earlier, and
			// this call's changes go out on a later call.
			_getRemoteChanges.BeginInvoke(new AsyncCallback(GetRemoteChangesCallback), null);
			NotifyObservers();
			Thread.CurrentPrincipal = (System.Security.Principal.IPrincipal)origPrincipal;
		}
		public void GetRemoteChangesSynchronously(object sender, EventArgs e)
		{
			// This fetch blocks, so its changes are queued and the oldest queued batch is
			// delivered in the same call.
			IList<IObjectOfInterest> changedOBJ = _getRemoteChanges.Invoke();
			AddChangesToQueue(changedOBJ);
			NotifyObservers();
		}

		private void GetRemoteChangesCallback(IAsyncResult result)
		{
			IList<IObjectOfInterest> changedOBJ;
			try
			{
				changedOBJ = _getRemoteChanges.EndInvoke(result);
			}
			catch
			{
				// A failed fetch is logged asynchronously and nothing is queued.
				_logging.BeginInvoke("Fehler bei getRemoteChanges()", null, null);
				return;
			}
			AddChangesToQueue(changedOBJ);
		}

		private void AddChangesToQueue(IList<IObjectOfInterest> changes)
		{
			// Null or empty batches are never queued.
			if (changes == null || changes.Count <= 0)
                return;
			try
			{
				_changes_locker.AcquireWriterLock(-1);
				_changes.Enqueue(changes);
			}
			catch
			{
				_logging.BeginInvoke("Fehler bei getRemoteChanges()", null, null);
			}
			finally
			{
				_changes_locker.ReleaseWriterLock();
			}
		}
	}
}
