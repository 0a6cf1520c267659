namespace RemoteObjects.Connection
{
	using System.Collections.Generic;

	/// <summary>
	/// Entry object of the server, published as a well-known object (default "ServiceLayer.rem").
	/// </summary>
	public interface IServiceLayer
	{
		/// <summary>
		/// False when the client's assemblies do not fit the server.
		/// </summary>
		bool CheckClientLibraries(IList<LibraryInformation> libraries);

		/// <summary>
		/// A new session for the calling user (the H2Principal set by the security sink).
		/// </summary>
		IRemoteUserSession CreateRemoteUserSession();
	}
}
