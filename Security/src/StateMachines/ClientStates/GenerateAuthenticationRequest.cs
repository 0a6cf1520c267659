/*
 * First client state. It builds an authentication request from the current thread identity and
 * moves to ProcessAuthenticationResponse.
 */
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using Security.Messages;
using Security.Exceptions;
using System.Threading;

namespace Security.StateMachines.ClientStates
{
    /// <summary>
    /// Generiert eine Authenticationrequest für den Server.
    /// </summary>
    internal class GenerateAuthenticationRequest : ClientState
    {
        internal GenerateAuthenticationRequest(ClientStateMachine clientStateMachine)
            : base(clientStateMachine)
        {
        }

        // Der erste Statezustand im Client!!!
        internal override ClientState.Response ProcessMessage(H2Message requestMessage, out H2Message responseMessage)
        {
            responseMessage = null;

            // This state opens a sequence and is entered without input, so any incoming message
            // breaks the protocol.
            if (requestMessage != null)
            {
                throw new SecuritySinkProtocolException("Der Client-State " + this.GetType().Name + " hat eine unerwartete Nachricht empfangen: " + requestMessage.GetType().Name + "!");
            }

            // The cast throws InvalidCastException unless the current thread principal's identity
            // is an H2Identity, so one must be set before a call is made.
            H2Identity currentIdentity =  (H2Identity)Thread.CurrentPrincipal.Identity;

            // Der Client wechselt in den ProcessAuthenticationResponse-Zustand
            responseMessage = new H2AuthenticationRequest(currentIdentity.Username, currentIdentity.Password, currentIdentity.Host);
            // ProcessAuthenticationResponse must be among this state's transitions, or
            // SetNextState throws.
            SetNextState(typeof(ProcessAuthenticationResponse));

            return ClientState.Response.SendMessage;
        }
    }
}
