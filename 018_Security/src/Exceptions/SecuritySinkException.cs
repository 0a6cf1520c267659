using System;

namespace Security.Exceptions
{
    /// <summary>
    /// Base of all sink exceptions, so callers can catch them with one handler.
    /// </summary>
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
    }
}
