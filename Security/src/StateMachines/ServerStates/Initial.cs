using System.Runtime.Remoting.Channels;
using Security.Messages;
using Security.Configuration;
using Security.Exceptions;

namespace Security.StateMachines.ServerStates
{
    /// <summary>
    /// Initialzustand des Servers.
    /// </summary>
    internal class Initial : ServerState
	{
        /// <summary>
        /// Entry state of each server-side exchange.
        /// </summary>
        public Initial(ServerStateMachine serverStateMachine)
            : base(serverStateMachine)
        {
        }

        // Bestimmt den Folgezustand je nachdem, ob der Client ein MethodCall oder
        // eine AuthenticationRequest schickt. Der Serverzustand ist anschließend
        // an das Ende des Ablaufs gekommen und kann sich wieder in den "Initial"-Zustand
        // begeben um einen neuen Kommunikationsvorgang durchzuführen, in dem Fall
        // ein neuer Client.
        internal override ServerState.Response ProcessMessage(H2Message requestMessage, out H2Message responseMessage)
        {
            // Set before the check, since an out parameter must be assigned even when an exception
            // is thrown.
            responseMessage = null;

            // Only authentication requests and method calls may start an exchange; anything else,
            // null included, is a protocol error.
            if (requestMessage == null || requestMessage.GetType() != typeof(H2AuthenticationRequest) && requestMessage.GetType() != typeof(H2MethodCall))
            {
                throw new SecuritySinkProtocolException("Der Server-State " + GetType().Name + " hat eine unerwartete Nachricht empfangen!");
            }

            if (requestMessage.GetType() == typeof(H2AuthenticationRequest))
            {
                // The request is passed on unchanged for the next state to read.
                responseMessage = requestMessage;
                SetNextState(typeof(ProcessAuthenticationRequest));
            }
            else if (requestMessage.GetType() == typeof(H2MethodCall))
            {
                responseMessage = requestMessage;
                SetNextState(typeof(ProcessMethodCall));
            }
            else
            {
                responseMessage = new H2NotAuthenticated();
                SetNextState(typeof(Initial));
                return ServerState.Response.SendMessage;
            }
            // Both accepted kinds continue at once in the state just chosen.
            return ServerState.Response.CallNextState;
        }
    }
}
