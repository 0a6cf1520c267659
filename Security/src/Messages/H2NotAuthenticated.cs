using System;

namespace Security.Messages
{
    /// <summary>
    /// Die invalide Antwortnachricht des Servers auf eine MethodCall.
    /// </summary>
    [Serializable]
    internal class H2NotAuthenticated : H2Message
    {
        /// <summary>
        /// Carries no data; its type alone says that the session was not accepted.
        /// </summary>
        internal H2NotAuthenticated()
        {
        }
    }
}
