/*
 * Serializable holder for a connection's URL, username and password. The empty constructor leaves
 * all three null, and the other constructor sets them at once.
 */
using System;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Under this attribute all three fields, the password included, are written out when an
    /// instance passes through runtime serialization.
    /// </summary>
    [Serializable]
    public class ConnectionSettings
    {
        #region Fields
        private String _Username;
        private String _Password;
        private String _Url;
        #endregion

        #region Constructor
        public ConnectionSettings()
        {
        }

        /// <summary>
        /// Arguments are stored as given, with no check for null or empty values.
        /// </summary>
        public ConnectionSettings(String url, String username, String password)
        {
            _Url = url;
            _Username = username;
            _Password = password;
        }
        #endregion

        #region Properties
        public String Username
        {
            get
            {
                return _Username;
            }
            set
            {
                _Username = value;
            }
        }

        public String Password
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
            }
        }

        public String Url
        {
            get
            {
                return _Url;
            }
            set
            {
                _Url = value;
            }
        }
        #endregion
    }
}
