namespace RemoteObjects.Connection
{
	using System.Collections.Generic;
	using RemoteObjects.ObjectTree;

	/// <summary>
	/// Server side of one client session: the model databases, their object trees, and the
	/// objects this session observes.
	/// </summary>
	public interface IRemoteUserSession
	{
		IList<ModelDB_DTO> GetDBs();
		IObjectTreeRoot GetObjectTreeRoot(ModelDB_DTO db);

		void RegisterObserver(IObjectOfInterest ooi);
		void UnregisterObserver(IObjectOfInterest ooi);

		/// <summary>
		/// The observed objects that changed since this session's last call; polled by the client.
		/// </summary>
		IList<IObjectOfInterest> GetRemoteChanges();
	}
}
