using System;

namespace Security.Exceptions
{
	/// <summary>
	/// Summary description for SecuritySinkInvalidCredentialException.
	/// </summary>
	[Serializable]
	public class SecuritySinkInvalidCredentialsException : SecuritySinkException
	{

		#region Constructor and destructor
		/// <summary>
		/// Constructs an instance of the SecuritySinkInvalidCredentialsException class.
		/// </summary>
		/// <param name="message">Message text of the exception.</param>
		public SecuritySinkInvalidCredentialsException(string message) : base(message)
		{}

		/// <summary>
		/// Constructs an instance of the SecuritySinkInvalidCredentialsException class.
		/// </summary>
		/// <param name="message">Message text of the exception.</param>
		/// <param name="innerException">The exception that is wrapped by this exception.</param>
		public SecuritySinkInvalidCredentialsException(string message, Exception innerException) : base(message, innerException)
		{}
		#endregion

	}
}
