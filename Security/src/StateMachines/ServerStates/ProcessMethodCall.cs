using System.Security.Principal;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting.Messaging;
using Security.Messages;
using Security.Exceptions;
using System.Runtime.Remoting.Channels;
using Security;

namespace Security.StateMachines.ServerStates
{
    /// <summary>
    /// Der Server prüft ob er die aufgerufene Methode ausführen darf und
    /// führt diese im Falle der Ausführung dann aus.
    /// </summary>
    internal class ProcessMethodCall : ServerState
    {
        /// <summary>
        /// The shared session list, in which the session ids are looked up.
        /// </summary>
        private ServerAuthenticationList _serverAuthenticationSessionList = ServerAuthenticationList.Instance;

        internal ProcessMethodCall(ServerStateMachine serverStateMachine)
            : base(serverStateMachine)
        {
        }

        internal override ServerState.Response ProcessMessage(H2Message requestMessage, out H2Message responseMessage)
        {
            responseMessage = null;

            // Only method calls may arrive here.
            if (requestMessage == null || requestMessage.GetType() != typeof(H2MethodCall))
            {
                throw new SecuritySinkProtocolException("Der Server-State " + GetType().Name + " hat eine unerwartete Nachricht empfangen: " + requestMessage.GetType().Name + "!");
            }

            H2MethodCall h2MethodCall = (H2MethodCall)requestMessage;

            // Prüfe Autorisierung anhand der Session-GUID des Clients.
            ServerStateMachine.ServerAuthenticationManager.CallingPrincipal = _serverAuthenticationSessionList.GetH2Principal(h2MethodCall.SessionGuid);
            // A null principal means the session id is unknown, so the method does not run.
            if (ServerStateMachine.ServerAuthenticationManager.CallingPrincipal != null)
            {
                SetNextState(typeof(ProcessMethodResponse));

                // The sink runs the method and then continues in ProcessMethodResponse.
                return ServerState.Response.CallMethod;
            }
            else
            {
                // Breche Aktion ab und sende eine Meldung an den Client
                SetNextState(typeof(Initial));
                // The client gets this message in place of a method result.
                responseMessage = new H2NotAuthenticated();
                return ServerState.Response.SendMessage;
            }
        }
    }
}
