namespace RemoteObjects.Exceptions
{
	using System;
	using System.Runtime.Remoting;
	using System.Runtime.Serialization;

	/// <summary>
	/// Thrown by the server: The calling user lacks the right for an operation.
	/// </summary>
	[Serializable]
	public class InsufficientRightsRemotingException : RemotingException
	{
		public InsufficientRightsRemotingException() {}
		public InsufficientRightsRemotingException(string message) : base(message) {}
		protected InsufficientRightsRemotingException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
