/*
 * Keeps two process-wide registries behind a lazily created singleton. One holds server
 * transactions in flight by transaction guid; the other holds logged-in sessions by session guid
 * with their principals and last-access times. Each dictionary has its own reader-writer lock,
 * waited on without timeout. Session lookups and additions first run a sweep that, at most once
 * per removal interval, drops sessions idle longer than the session lifetime and raises
 * OnSessionDestruct for each. Explicit removal raises OnSessionRemove, and creation raises
 * OnSessionCreate.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Security
{
	/// <summary>
	/// Diese Liste verwaltet pro Clientanwendung den Token, welcher bei jedem Methodenaufruf verglichen wird!
	/// </summary>
	public class ServerAuthenticationList : IDisposable
	{
		#region Singleton Implementation
		private static ServerAuthenticationList _instance;
		#endregion

		#region Events
		public event SessionDestructEventHandler OnSessionDestruct;
		public event SessionRemoveEventHandler OnSessionRemove;
		public event SessionCreateEventHandler OnSessionCreate;
		#endregion

		// Member Variables
		private IDictionary<Guid, ServerAuthenticationManager> _transactionList;
		private IDictionary<Guid, SessionEntry> _sessionList;

		private System.Threading.ReaderWriterLock _transactionReaderWriterLock = new System.Threading.ReaderWriterLock();
		private System.Threading.ReaderWriterLock _sessionReaderWriterLock = new System.Threading.ReaderWriterLock();

		/// <summary>
		/// Pairs a principal with the time it was last looked up; LastAccess starts at creation.
		/// </summary>
		private class SessionEntry
		{
			// Member Variables
			H2Principal _principal;
			DateTime _lastAccess = DateTime.Now;

			// Constructor
			internal SessionEntry(H2Principal principal)
			{
				this._principal = principal;
			}

			// Properties
			internal H2Principal Principal
			{
				get { return this._principal; }
				set { this._principal = value; }
			}

			internal DateTime LastAccess
			{
				get { return this._lastAccess; }
			}

			// Methods
			internal void UpdateLastAccess()
			{
				this._lastAccess = DateTime.Now;
			}
		}

		private DateTime _lastSessionRemovalTime = DateTime.Now;
		/// <summary>
		/// Both spans come from SecurityConstants. For example, with a lifetime of 30 minutes, a
		/// session last used 31 minutes before a sweep is dropped, while one used 29 minutes before
		/// survives.
		/// </summary>
		private TimeSpan _removalInterval = new TimeSpan(SecurityConstants.ServerAuthenticationList_RemovalIntervalHours, SecurityConstants.ServerAuthenticationList_RemovalIntervalMinutes, SecurityConstants.ServerAuthenticationList_RemovalIntervalSeconds);
		private TimeSpan _sessionLifetime = new TimeSpan(SecurityConstants.ServerAuthenticationList_SessionLifetimeHours, SecurityConstants.ServerAuthenticationList_SessionLifetimeMinutes, SecurityConstants.ServerAuthenticationList_SessionLifetimeSeconds);
		
		// Constructor
		private ServerAuthenticationList()
		{
			this._transactionList = new Dictionary<Guid, ServerAuthenticationManager>();
			this._sessionList = new Dictionary<Guid, SessionEntry>();
		}


		// Property
		public static ServerAuthenticationList Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new ServerAuthenticationList();
				}

				return _instance;
			}
		}

		// Methods
		internal void AddTransaction(Guid transactionGuid, ServerAuthenticationManager serverAuthenticationManager)
		{
			try
			{
				_transactionReaderWriterLock.AcquireWriterLock(-1);

				// Dictionary.Add throws ArgumentException if the guid is already registered.
				this._transactionList.Add(transactionGuid, serverAuthenticationManager);
			}
			finally
			{
				_transactionReaderWriterLock.ReleaseWriterLock();
			}
		}

		internal void RemoveTransaction(Guid transactionGuid)
		{
			try
			{
				_transactionReaderWriterLock.AcquireWriterLock(-1);
				this._transactionList.Remove(transactionGuid);
			}
			finally
			{
				_transactionReaderWriterLock.ReleaseWriterLock();
			}
		}

		internal ServerAuthenticationManager GetServerAuthenticationManager(Guid transactionGuid)
		{
			try
			{
				_transactionReaderWriterLock.AcquireReaderLock(-1);

				ServerAuthenticationManager result = null;
				if (this._transactionList.TryGetValue(transactionGuid, out result))
				{
					return result;
				}

				return null;
			}
			finally
			{ _transactionReaderWriterLock.ReleaseReaderLock(); }
		}

		/// <summary>
		/// A hit refreshes LastAccess, so regular use keeps a session from expiring; an unknown or
		/// swept guid returns null.
		/// </summary>
		internal H2Principal GetH2Principal(Guid sessionGuid)
		{
			// Internes Session-Handling
			this.RemoveStaleSessionEntries();

			try
			{
				_sessionReaderWriterLock.AcquireReaderLock(-1);
				SessionEntry result = null;
				if (this._sessionList.TryGetValue(sessionGuid, out result))
				{
					result.UpdateLastAccess();
					System.Diagnostics.Debug.WriteLine("Sessionlist entries: " + this._sessionList.Keys.Count);
					return result.Principal;
				}
			}
			finally
			{ _sessionReaderWriterLock.ReleaseReaderLock(); }

			return null;
		}

		public bool ExistsSession(Guid sessionGuid)
		{
			// Internes Session-Handling
			this.RemoveStaleSessionEntries();

			try
			{
				_sessionReaderWriterLock.AcquireReaderLock(-1);
				SessionEntry result = null;
				return this._sessionList.TryGetValue(sessionGuid, out result);
			}
			finally
			{ _sessionReaderWriterLock.ReleaseReaderLock(); }
		}

		internal void AddSession(Guid sessionGuid, H2Principal principal)
		{
			// Internes Session-Handling
			this.RemoveStaleSessionEntries();

			// A null principal or identity is ignored without adding anything or raising
			// OnSessionCreate.
			if ((principal == null) || (principal.Identity == null))
			{
				return;
			}
			
			try
			{
				_sessionReaderWriterLock.AcquireWriterLock(-1);

				SessionEntry entry = new SessionEntry(principal);
				// A duplicate session guid makes Add throw before the event is raised.
				this._sessionList.Add(sessionGuid, entry);

				// Handlers run while the session writer lock is still held.
				if (this.OnSessionCreate != null)
				{
					this.OnSessionCreate(sessionGuid);
				}
				System.Diagnostics.Debug.WriteLine("Sessionlist entries: " + this._sessionList.Keys.Count);
			}
			finally
			{ _sessionReaderWriterLock.ReleaseWriterLock(); }
		}

		internal void RemoveSession(Guid sessionGuid)
		{
			try
			{
				_sessionReaderWriterLock.AcquireWriterLock(-1);

				this._sessionList.Remove(sessionGuid);

				if (this.OnSessionRemove != null)
				{
					this.OnSessionRemove(sessionGuid);
				}
				System.Diagnostics.Debug.WriteLine("Sessionlist entries: " + this._sessionList.Keys.Count);
			}
			finally
			{ _sessionReaderWriterLock.ReleaseWriterLock(); }
		}
		
		private void RemoveStaleSessionEntries()
		{
			// The interval is checked before the lock is taken. The timestamp is reset as soon as
			// a sweep starts, so calls within the next interval skip the sweep.
			TimeSpan interval = DateTime.Now - _lastSessionRemovalTime;
			if (interval > _removalInterval)
			{
				try
				{
					_sessionReaderWriterLock.AcquireWriterLock(-1);
					_lastSessionRemovalTime = DateTime.Now;

					// Expired keys are gathered first and removed afterwards, because removing
					// from a Dictionary while enumerating it throws InvalidOperationException.
					List<Guid> list = new List<Guid>();
					foreach (KeyValuePair<Guid, SessionEntry> entry in this._sessionList)
					{
						TimeSpan lifetime = DateTime.Now - entry.Value.LastAccess;
						if (lifetime > _sessionLifetime)
						{
							list.Add(entry.Key);
						}
					}

					System.Diagnostics.Debug.WriteLine("Removing OldEntries, " + list.Count);

					foreach (Guid sessionGuid in list)
					{
						this._sessionList.Remove(sessionGuid);
						if (this.OnSessionDestruct != null)
						{
							this.OnSessionDestruct(sessionGuid);
						}
					}
				}
				finally
				{ _sessionReaderWriterLock.ReleaseWriterLock(); }
			}
		}


		#region IDisposable Members
		/// <summary>
		/// Drops both dictionaries and the singleton reference. The next Instance call builds a
		/// new, empty list, and handlers attached to this instance stay with it.
		/// </summary>
		public void Dispose()
		{
			this._sessionList = null;
			this._transactionList = null;
			_instance = null;
		}

		#endregion
	}
}
