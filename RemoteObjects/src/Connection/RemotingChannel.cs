namespace RemoteObjects.Connection
{
	/// <summary>
	/// Transport of a server connection, as named in the server list ("TCP", "HTTP").
	/// </summary>
	public enum RemotingChannel
	{
		TCP,
		HTTP
	}
}
