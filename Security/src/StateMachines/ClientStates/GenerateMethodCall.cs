/*
 * Client state that runs before a remote call. If the current principal has a session GUID, it
 * builds a method call carrying that GUID and expects a method response next. Without a session
 * GUID it moves to Initial and produces no message.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Channels;
using Security.Messages;
using Security.Exceptions;
using System.Threading;

namespace Security.StateMachines.ClientStates
{
    /// <summary>
    /// Generiert einen Methodenaufruf für die aufgerufene Methode.
    /// </summary>
    internal class GenerateMethodCall : ClientState
    {
        internal GenerateMethodCall(ClientStateMachine clientStateMachine)
            : base(clientStateMachine)
        {
        }

        internal override ClientState.Response ProcessMessage(H2Message requestMessage, out H2Message responseMessage)
        {
            responseMessage = null;

            if (requestMessage != null)
            {
                throw new SecuritySinkProtocolException("Der Client-State " + GetType().Name + " hat eine unerwartete Nachricht empfangen: " + requestMessage.GetType().Name + "!");
            }

            // The cast throws InvalidCastException unless Thread.CurrentPrincipal is an
            // H2Principal.
            H2Principal currentPrincipal = (H2Principal)Thread.CurrentPrincipal;
            // Guid.Empty means the principal holds no session GUID.
            if (currentPrincipal.SessionGuid != Guid.Empty)
            {
                responseMessage = new H2MethodCall(currentPrincipal.SessionGuid);
                SetNextState(typeof(ProcessMethodResponse));

                return ClientState.Response.CallMethod;
            }
            else
            {
                ((H2Principal)Thread.CurrentPrincipal).SessionGuid = Guid.Empty;

                // Client und Server wieder in den Anfangszustand setzen
                SetNextState(typeof(Initial));

                // CallNextState is returned here with responseMessage still null, leaving the next
                // step to Initial.
                return ClientState.Response.CallNextState;
            }
        }
    }
}
