/*
 * Client state that reads the server's reply to a method call. H2MethodResponse ends the
 * transaction in Authenticated and returns to the caller. H2NotAuthenticated clears the session
 * guid on the thread's H2Principal and moves to Initial with CallNextState.
 */
using System;
using Security.Messages;
using Security.Exceptions;
using Security;
using System.Threading;

namespace Security.StateMachines.ClientStates
{
	class ProcessMethodResponse : ClientState
	{
		internal ProcessMethodResponse(ClientStateMachine clientStateMachine)
			: base(clientStateMachine)
		{
		}

		internal override Response ProcessMessage(H2Message requestMessage, out H2Message responseMessage)
		{
			responseMessage = null;

			// Types are compared exactly, so subclasses of the two accepted messages are rejected
			// too.
			if (requestMessage == null || (requestMessage.GetType() != typeof(H2MethodResponse) && requestMessage.GetType() != typeof(H2NotAuthenticated)))
			{
				throw new SecuritySinkProtocolException("Der Client-State " + this.GetType().Name + " hat eine unerwartete Nachricht empfangen: " + (requestMessage == null ? "null" : requestMessage.GetType().Name) + "!");
			}

			if (requestMessage.GetType() == typeof(H2MethodResponse))
			{
				this.SetNextState(typeof(Authenticated));
				return Response.ReturnToCaller;
			}
			else
			{
				((H2Principal)Thread.CurrentPrincipal).SessionGuid = Guid.Empty;
				this.SetNextState(typeof(Initial));
				return Response.CallNextState;
			}			
		}
	}
}
