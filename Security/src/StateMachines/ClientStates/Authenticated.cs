/*
 * Client state for an established session: it accepts only a null input, which starts a new
 * outgoing call, and moves to GenerateMethodCall with CallNextState; any message received here
 * throws SecuritySinkProtocolException.
 */
using Security.Messages;
using Security.Exceptions;
using Security;

namespace Security.StateMachines.ClientStates
{
	class Authenticated : ClientState
	{
		internal Authenticated(ClientStateMachine clientStateMachine)
			: base(clientStateMachine)
		{
		}

		internal override Response ProcessMessage(H2Message requestMessage, out H2Message responseMessage)
		{
			responseMessage = null;

			if (requestMessage != null)
			{
				throw new SecuritySinkProtocolException("Der Client-State " + this.GetType().Name + " hat eine unerwartete Nachricht empfangen: " + requestMessage.GetType().Name + "!");
			}

			this.SetNextState(typeof(GenerateMethodCall));
			return Response.CallNextState;
		}
	}
}
