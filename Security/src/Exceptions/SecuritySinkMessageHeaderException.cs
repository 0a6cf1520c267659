/*
 * Thrown when the sink's message header is missing from the transport headers. Message is
 * overridden with fixed text, so no text from the caller is ever shown.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization;

namespace Security.Exceptions
{
	[Serializable]
	public class SecuritySinkMessageHeaderException : SecuritySinkException
	{
		public SecuritySinkMessageHeaderException()
		{
		}

		protected SecuritySinkMessageHeaderException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override string Message
		{
			get
			{ 
				String result = "An attempt was made to retrieve the message envelope from the header array " +
					"but it does not exist.  The client or server channel sink may not be installed.";

				return result;
			}
		}
	}
}
