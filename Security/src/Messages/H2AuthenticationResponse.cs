using System;
using System.Security.Principal;
using System.Collections;
using System.Collections.Generic;

namespace Security.Messages
{

    /// <summary>
    /// Die Antwortnachricht des Servers auf eine AuthenticationRequest.
    /// Enthält die Session-GUID des Benutzers, sowie
    /// dessen Zugehörigkeit zu angemeldeten Rollen.
    /// </summary>
    [Serializable]
    internal class H2AuthenticationResponse : H2Message
    {
        /// <summary>
        /// Roles the server grants to the user.
        /// </summary>
        private string[] _roles;
        /// <summary>
        /// Database id to display name; the binder only accepts int keys for this dictionary.
        /// </summary>
        private IDictionary<int, String> _databases;
        private string _host;
        private Guid _sessionGuid = Guid.Empty;


        /// <summary>
        /// Built by the server after a successful check; the client copies these values into its
        /// principal.
        /// </summary>
        internal H2AuthenticationResponse(String[] roles, Guid sessionGuid, IDictionary<int, String> databases, String host)
        {
            _roles = roles;
            _sessionGuid = sessionGuid;
            _databases = databases;
            _host = host;
        }

        /// <summary>
        /// Die Rollen die der Benutzer im Server zugeteilt bekommt.
        /// </summary>
        internal string[] Roles
        {
            get
            {
                return _roles;
            }
        }

        /// <summary>
        /// Die Session-GUID des Benutzers am Server.
        /// </summary>
        internal Guid SessionGuid
        {
            get
            {
                return _sessionGuid;
            }
        }

        /// <summary>
        /// The same dictionary given to the constructor.
        /// </summary>
        internal IDictionary<int, String> DatabaseDisplaynames
        {
            get
            {
                return _databases;
            }
        }

        /// <summary>
        /// The host echoed back by the server.
        /// </summary>
        internal String Host
        {
            get
            {
                return _host;
            }
        }
    }
}
