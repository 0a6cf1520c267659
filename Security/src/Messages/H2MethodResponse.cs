/*
 * Server reply after a method call it has allowed. It sends the calling principal's session GUID
 * back to the client.
 */
using System;

namespace Security.Messages
{
	[Serializable]
    internal class H2MethodResponse : H2Message
    {
        private Guid _sessionGuid = Guid.Empty;


        internal H2MethodResponse(Guid sessionGuid)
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
