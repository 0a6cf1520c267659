/*
 * Identity of a sink user, holding the user name, password, host and a map from database ID to
 * display name. The public constructor builds an unauthenticated identity with an empty map. The
 * internal constructor takes the database map and marks the identity authenticated.
 */
using System;
using System.Security.Principal;
using System.Collections;
using System.Collections.Generic;

namespace Security
{
    [Serializable()]
    public sealed class H2Identity : IIdentity
    {
        private string _username;
        private string _password;
        // Eine Magische Map aus ID und Datenbank-Display-Namen
        // Doppelte IDs (schlimm): Exception
        // Falscher Index (schlimm): null oder KeyNotFound-Exception
        private IDictionary<int, string> _databases;
        private string _host;
        private bool _isAuthenticated = false;
        private string _authType = "H2Basic";


        public H2Identity(string username, string password, string host)
        {
            // The user name may not be empty. The password and host are only checked for null, so
            // empty strings are accepted for them.
            if (String.IsNullOrEmpty(username) || password == null || host == null)
            {
                throw new ArgumentException("Username, Password und Host dürfen nicht null oder leer sein!");
            }
            _username = username;
            _password = password;
            _databases = new Dictionary<int, string>();
            _host = host;
        }

        /// <summary>
        /// The database map is stored by reference, not copied, so later changes to the caller's
        /// map show through Databases.
        /// </summary>
        internal H2Identity(string username, string password, string host, IDictionary<int, string> databases)
        {
            if (username == null || password == null || host == null || databases == null)
            {
                throw new ArgumentNullException("Username, Password, Host und Databases dürfen nicht null oder leer sein!");
            }
            // After the null checks, an empty user name throws ArgumentException.
            if (String.IsNullOrEmpty(username) || password == null)
            {
                throw new ArgumentException("Username und Password dürfen nicht leer sein!");
            }
            _username = username;
            _password = password;
            _databases = databases;
            _host = host;
            _isAuthenticated = true;
        }

        public bool IsAuthenticated
        {
            get
            {
                return _isAuthenticated;
            }
            internal set
            {
                _isAuthenticated = value;
            }
        }

        public string Name
        {
            get
            {
                // Example: user "u1" with host "srv" gives "u1@srv". An empty host gives "u1", and
                // an empty user with host "srv" gives "@srv".
                String name = "";
                if (!String.IsNullOrEmpty(_username))
                {
                    name = name + _username;
                }
                if (!String.IsNullOrEmpty(_host))
                {
                    name = name + "@" + _host;
                }

                return name;
            }
        }

        public string AuthenticationType
        {
            get
            {
                return _authType;
            }
        }

        public string Username
        {
            get
            {
                return _username;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
        }

        public string[] DatabaseDisplayNames
        {
            get
            {
                // Builds a new array on each call. Keys and Values of one unchanged Dictionary
                // enumerate in the same order, so index i here matches index i of DatabaseIds.
                return new List<string>(_databases.Values).ToArray();
            }
        }

        public int[] DatabaseIds
        {
            get
            {
                return new List<int>(_databases.Keys).ToArray();
            }
        }

        public IDictionary<int, string> Databases
        {
            get
            {
                // Returns the live map, not a copy, so changes made through it affect this
                // identity.
                return _databases;
            }
        }

        public string Host
        {
            get
            {
                return _host;
            }
        }
    }
}
