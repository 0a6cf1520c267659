/*
 * Builds the client settings from the channel's property dictionary, reading the impersonation
 * level, user name and password by key as strings. Clone copies the three parsed fields through
 * the private constructor, which skips parsing.
 */
using System;
using System.Collections;

namespace Security.Configuration
{
    public class ClientConfiguration : Configuration, ICloneable
	{
        private ImpersonationLevel _impersonationLevel;
        private string _username;
        private string _password;

        /// <summary>
        /// Properties are read in a fixed order: level, then user name, then password. An unknown
        /// level throws before the user name and password are set.
        /// </summary>
        public ClientConfiguration(IDictionary properties)
            : base(properties)
        {
            SetImpersonationLevel(properties);
            SetUsername(properties);
            SetPassword(properties);
        }

        /// <summary>
        /// Used by Clone, so a copy keeps values that were already parsed without needing the
        /// dictionary again. The parameterless base constructor runs here.
        /// </summary>
        private ClientConfiguration(ImpersonationLevel impersonationLevel, String username, String password)
        {
            _impersonationLevel = impersonationLevel;
            _username = username;
            _password = password;
        }

        public ImpersonationLevel ImpersonationLevel
        {
            get
            {
                return _impersonationLevel;
            }
            internal set
            {
                _impersonationLevel = value;
            }
        }

        public String Username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }

        internal String Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        /// <summary>
        /// Strings are immutable, so sharing the three references is enough to give the copy values
        /// that cannot change under it.
        /// </summary>
        public Object Clone()
        {
            ClientConfiguration clientConfiguration = new ClientConfiguration(_impersonationLevel, _username, _password);
            return clientConfiguration;
        }

        private void SetImpersonationLevel(IDictionary properties)
        {
            // A missing key or a value that is not a string both give null through as, and both
            // fall back to Identify.
            string impLevel = properties["impersonationLevel"] as string;
            if (impLevel == null)
            {
                this.ImpersonationLevel = ImpersonationLevel.Identify;
                return;
            }

            // The comparison is exact and case-sensitive, so "Identify" with a capital letter
            // reaches the else branch and throws.
            if (impLevel == "identify")
            {
                this.ImpersonationLevel = ImpersonationLevel.Identify;
            }
            else if (impLevel == "impersonate")
            {
                this.ImpersonationLevel = ImpersonationLevel.Impersonate;
            }
            else
            {
                throw new ArgumentException("Unbekanntes Impersonation-Level in der ClientConfiguration!");
            }
        }

        private void SetUsername(IDictionary properties)
        {
            // A missing key or a value that is not a string leaves the user name null. Nothing
            // checks it here.
            _username = properties["username"] as string;
        }

        private void SetPassword(IDictionary properties)
        {
            _password = properties["password"] as string;
        }
    }
}
