using System;
using System.Runtime.Serialization;

namespace PlmServices2Lib.PlmGeneralConnection
{
    /// <summary>
    /// An exception in order to indicate that the connection is already closed.
    /// </summary>
    [Serializable]
    public class ConnectionClosedException : ApplicationException
    {
        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionClosedException"/> class.
        /// </summary>
        public ConnectionClosedException() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionClosedException"/> class.
        /// </summary>
        /// <param name="message">A message that describes why the exception occured.</param>
        public ConnectionClosedException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionClosedException"/> class.
        /// </summary>
        /// <param name="message">A message that describes why the exception occured.</param>
        /// <param name="innerException">The exception that caused this exception.</param>
        public ConnectionClosedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionClosedException"/> class.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        public ConnectionClosedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }
}
