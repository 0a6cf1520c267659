/*
 * Starting client state: it accepts no incoming message and always passes control on to building
 * an authentication request.
 */
using Security;
using Security.Messages;
using Security.Exceptions;

namespace Security.StateMachines.ClientStates
{
	/// <summary>
	/// Summary description for Initial.
	/// </summary>
	internal class Initial : ClientState
	{
		#region Constructor and destructor
		internal Initial(ClientStateMachine clientStateMachine) : base(clientStateMachine)
		{
		}
		#endregion

		#region Implementation of abstract methods and properties
		internal override Response ProcessMessage(H2Message requestMessage, out H2Message responseMessage)
		{
			responseMessage = null;

			// Nothing has been sent yet, so any incoming message breaks the protocol.
			if(requestMessage != null)
			{
				throw new SecuritySinkProtocolException("Der Client-State " + this.GetType().Name + " hat eine unerwartete Nachricht empfangen: " + requestMessage.GetType().Name + "!");
			}

			SetNextState(typeof(ClientStates.GenerateAuthenticationRequest));
			// The machine's loop then runs the next state at once, passing this null output as its
			// input.
			return Response.CallNextState;
		}
		#endregion
	}
}
