/*
 * Last server state, reached after the method has run. It answers with a method response that
 * carries the calling principal's session GUID, then returns to Initial.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Channels;
using Security.Messages;
using Security.Exceptions;

namespace Security.StateMachines.ServerStates
{
    /// <summary>
    /// Der Server erzeugt für den Client eine Methodenantwort und
    /// schiebt genau diese in den Responsestrom. Danach ist der
    /// Zustand am Anfang.
    /// </summary>
	internal class ProcessMethodResponse : ServerState
	{
        internal ProcessMethodResponse(ServerStateMachine serverStateMachine)
            : base(serverStateMachine)
        {
        }

        internal override ServerState.Response ProcessMessage(H2Message requestMessage, out H2Message responseMessage)
        {
            responseMessage = null;

            // This state is entered without a message, so any input breaks the protocol.
            if (requestMessage != null)
            {
                throw new SecuritySinkProtocolException("Der Server-State " + GetType().Name + " hat eine unerwartete Nachricht empfangen: " + requestMessage.GetType().Name + "!");
            }
                                
            // Relies on ProcessMethodCall having set a non-null CallingPrincipal earlier in the
            // same transaction. In the server transitions, only ProcessMethodCall leads into this
            // state.
            Guid clientSessionGuid = ServerStateMachine.ServerAuthenticationManager.CallingPrincipal.SessionGuid;
            responseMessage = new H2MethodResponse(clientSessionGuid);
            SetNextState(typeof(Initial));
            return ServerState.Response.SendMessage;
        }
	}
}
