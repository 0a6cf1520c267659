/*
 * Fixed values for building remoting addresses and reading the client remoting configuration: port
 * bounds, separators and scheme prefixes, standard values, key names and section names.
 */
namespace RemoteClient
{
	internal static class RemoteClientConstants
	{
		/// <summary>
		/// Lower and upper bounds for a port number, and the upper one is the largest 16-bit
		/// unsigned value.
		/// </summary>
		internal const int Remoting_PortRangeMin = 1;
		internal const int Remoting_PortRangeMax = 65535;
		/// <summary>
		/// Separators and scheme prefixes used when putting together a remoting address.
		/// </summary>
		internal const string Remoting_HostPortSeperator = ":";
		internal const string Remoting_TcpPrefix = "tcp://";
		internal const string Remoting_HttpPrefix = "http://";
		internal const string Remoting_UrlSeperator = "/";

		/// <summary>
		/// Standard values for the remote URL, the TCP and HTTP ports, the impersonation level and
		/// the caching flag.
		/// </summary>
		internal const string ClientRemotingConfig_RemoteUrlStandardValue = "ServiceLayer.rem";
		internal const int ClientRemotingConfig_TcpPortStandardValue = 31337;
		internal const int ClientRemotingConfig_HttpPortStandardValue = 31336;
		internal const string ClientRemotingConfig_ImpersonationLevelStandardValue = "identify";

		/// <summary>
		/// Both channel name standard values end in an underscore.
		/// </summary>
		internal const string ClientRemotingConfig_ChannelNameTcpStandardValue = "H2Tcp_";
		internal const string ClientRemotingConfig_ChannelNameHttpStandardValue = "H2Http_";
		internal const bool ClientRemotingConfig_CachingEnabledStandardValue = true;

		/// <summary>
		/// Key names for entries within a configuration section, and the section names follow
		/// below.
		/// </summary>
		internal const string ClientRemotingConfig_ImpersonationLevelKeyName = "impersonationLevel";
		internal const string ClientRemotingConfig_ChannelNameKeyName = "name";
		internal const string ClientRemotingConfig_UsernameKeyName = "username";
		internal const string ClientRemotingConfig_PasswordKeyName = "password";
		internal const string ClientRemotingConfig_RemoteUrlKeyName = "remoteUrl";
		internal const string ClientRemotingConfig_CachingEnabledKeyName = "cachingEnabled";

		internal const string ClientRemotingConfig_SectionName_BaseRemoting = "BaseRemoting";
		internal const string ClientRemotingConfig_SectionName_AuthenticationClientChannel = "AuthenticationClientChannel";
		internal const string ClientRemotingConfig_SectionName_BinaryClientFormatter = "BinaryClientFormatter";
		internal const string ClientRemotingConfig_SectionName_TcpClientChannel = "TcpClientChannel";
		internal const string ClientRemotingConfig_SectionName_HttpClientChannel = "HttpClientChannel";
	}
}
