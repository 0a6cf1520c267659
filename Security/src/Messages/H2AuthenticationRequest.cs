/*
 * Message that carries the client's user name, password and host to the server. It is serializable
 * so it can travel inside an H2MessageEnvelope in the transport header.
 */
using System;

namespace Security.Messages
{
	[Serializable]
    internal class H2AuthenticationRequest : H2Message
	{
        private string _host;
        private string _username;
        private string _password;

		internal H2AuthenticationRequest(String username, String password, String host)
		{
			_username = username;
			_password = password;
			_host = host;
		}

        internal string Username
        {
            get
            {
                return _username;
            }
        }

		internal string Password
		{
			get
			{
				return _password;
			}
		}

		internal string Host
		{
			get
			{
				return _host;
			}
		}
	}
}
