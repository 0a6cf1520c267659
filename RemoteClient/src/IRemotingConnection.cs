/*
 * Contract for a client connection to the remote service: connect and disconnect with matching
 * events, plus the session, principal, address and caching setting it exposes.
 */
using Security;


namespace RemoteClient
{	
	public delegate void OnConnectEventHandler();
	public delegate void OnDisconnectEventHandler();
	
	public interface IRemotingConnection
	{
		event OnConnectEventHandler OnConnect;
		event OnDisconnectEventHandler OnDisconnect;
		
		ClientUserSession ClientUserSession 
		{	get; } 
		
		H2Principal Principal
		{	get; }
		
		void Connect();
		void Disconnect();
		bool IsConnected
		{	get;}
		
		RemotingConnectionProvider RemotingConnectionProvider
		{	get; }
		
		string Adress
		{	get; }
		
		bool CachingEnabled
		{	get; }
	}
}
