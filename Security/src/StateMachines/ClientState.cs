using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using Security.Messages;
using Security.Exceptions;

namespace Security.StateMachines
{
    /// <summary>
    /// Clientzustand. Enthält die ProcessMessage-Methode, die für das eigentliche
    /// Bearbeiten der jeweiligen Statespezifischen Aufgaben verantwortlich ist.
    /// </summary>
    internal abstract class ClientState : State
    {
        /// <summary>
        /// ReturnToCaller is the only value here that has no server counterpart.
        /// </summary>
        internal enum Response:int { CallMethod, SendMessage, CallNextState, ReturnToCaller }


        /// <summary>
        /// Client states are bound to a ClientStateMachine.
        /// </summary>
        internal ClientState(ClientStateMachine clientStateMachine)
            : base(clientStateMachine)
        {
        }

        internal ClientStateMachine ClientStateMachine
        {
            get
            {
                // Safe cast for the same reason as in ServerState.
                return (ClientStateMachine)_stateMachine;
            }
        }

        internal abstract Response ProcessMessage(H2Message requestMessage, out H2Message responseMessage);
    }
}
