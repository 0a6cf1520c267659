using System;

namespace Security.Messages
{
    /// <summary>
    /// Der Methodenaufruf des Clients mit der Session-GUID des angemeldeten Benutzers.
    /// </summary>
    [Serializable]
    internal class H2MethodCall : H2Message
    {
        /// <summary>
        /// Set from the principal of the current thread on the client.
        /// </summary>
        private Guid _sessionGuid = Guid.Empty;


        /// <summary>
        /// The server runs the call only if this id belongs to a known session; Guid.Empty never
        /// reaches here from the client.
        /// </summary>
        internal H2MethodCall(Guid sessionGuid)
        {
            _sessionGuid = sessionGuid;
        }

        internal Guid SessionGuid
        {
            get
            {
                return _sessionGuid;
            }
        }
    }
}
