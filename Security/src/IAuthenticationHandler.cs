/*
 * Declares two checks a connection must pass: credentials, which yield databases and roles, and
 * the remote endpoint.
 */
using System.Net;
using System.Collections;
using System.Collections.Generic;

namespace Security
{
	public interface IAuthenticationHandler
    {
        bool IsConnectingIdentityAuthorized(string username, string password, out IDictionary<int, string> databases, out string[] roles);

		bool IsConnectingEndpointAuthorized(EndPoint endpoint);
    }
}
