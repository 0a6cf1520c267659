using System;

namespace Security.Exceptions
{
    /// <summary>
    /// Wird ausgelöst, wenn ein Zustand eine Nachricht erhält, die das Protokoll nicht vorsieht.
    /// </summary>
    [Serializable]
    public class SecuritySinkProtocolException : SecuritySinkException
    {
        /// <summary>
        /// Thrown when a state receives a message the protocol does not allow in that state.
        /// </summary>
        public SecuritySinkProtocolException(String message)
            : base(message)
        {
        }
    }
}
