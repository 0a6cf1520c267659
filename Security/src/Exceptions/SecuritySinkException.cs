/*
 * Common base exception of the security sink. It offers the usual constructors, including the
 * protected serialization constructor that runs when the exception is deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace Security.Exceptions
{
    [Serializable]
    public class SecuritySinkException : ApplicationException
    {
        public SecuritySinkException()
        {
        }

        public SecuritySinkException(String message)
            : base(message)
        {
        }

        public SecuritySinkException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected SecuritySinkException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
