namespace RemoteObjects.Exceptions
{
	using System;
	using System.Runtime.Remoting;
	using System.Runtime.Serialization;

	/// <summary>
	/// Thrown by the server: An object could not be locked because another user holds it.
	/// </summary>
	[Serializable]
	public class LockingNotPossibleRemotingException : RemotingException
	{
		public LockingNotPossibleRemotingException() {}
		public LockingNotPossibleRemotingException(string message) : base(message) {}
		protected LockingNotPossibleRemotingException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
