// Stand-in for the remote server that is not in this repository: one client's session (IRemoteUserSession).
using System;
using System.Collections.Generic;

using RemoteObjects.Connection;
using RemoteObjects.ObjectTree;

namespace RemoteServer
{
	/// <summary>
	/// Created per client connection. It observes the objects the client registers and collects
	/// those that other clients change until the client's next poll.
	/// </summary>
	public sealed class RemoteUserSession : MarshalByRefObject, IRemoteUserSession, IRemoteObserver
	{
		private readonly HashSet<IObjectOfInterest> _observed = new HashSet<IObjectOfInterest>();
		private readonly List<IObjectOfInterest> _changes = new List<IObjectOfInterest>();
		/// <summary>
		/// The security session of the client; its own changes are not reported back to it.
		/// </summary>
		private Guid _session;

		internal RemoteUserSession()
		{
			_session = Server.CallerSession;
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// The client's security session is renewed after an idle timeout: follow it.
		/// </summary>
		private void Touch()
		{
			if (Server.CallerSession != Guid.Empty)
				_session = Server.CallerSession;
		}

		public IList<ModelDB_DTO> GetDBs()
		{
			Touch();
			lock (Server.Sync)
				return Server.Databases;
		}

		public IObjectTreeRoot GetObjectTreeRoot(ModelDB_DTO db)
		{
			Touch();
			lock (Server.Sync)
				foreach (ObjectTreeRoot r in Server.Roots)
					if (db != null && r.Database.ID == db.ID && r.Database.Name == db.Name)
						return r;
			return null;
		}

		public void RegisterObserver(IObjectOfInterest ooi)
		{
			Touch();
			if (ooi == null)
				return;
			lock (_changes)
				if (!_observed.Add(ooi))
					return;
			ooi.RegisterObserver(this);
		}

		public void UnregisterObserver(IObjectOfInterest ooi)
		{
			if (ooi == null)
				return;
			lock (_changes)
			{
				_observed.Remove(ooi);
				_changes.Remove(ooi);
			}
			ooi.UnregisterObserver(this);
		}

		/// <summary>
		/// The objects changed since the last poll, each once; the caller's own changes too, as the
		/// client's panes that work on server objects directly (006) learn of them only this way.
		/// </summary>
		public IList<IObjectOfInterest> GetRemoteChanges()
		{
			Touch();
			lock (_changes)
			{
				List<IObjectOfInterest> changes = new List<IObjectOfInterest>(_changes);
				_changes.Clear();
				return changes;
			}
		}

		public void NotifyOnChange(IObjectOfInterest ooi)
		{
			lock (_changes)
				if (_observed.Contains(ooi) && !_changes.Contains(ooi))
					_changes.Add(ooi);
		}

		public void NotifyOnDestruct(IObjectOfInterest ooi)
		{
			NotifyOnChange(ooi);
		}
	}
}
