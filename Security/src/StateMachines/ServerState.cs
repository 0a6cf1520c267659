using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using Security.Messages;
using Security.Exceptions;

namespace Security.StateMachines
{
    /// <summary>
    /// Serverzustand. Enthält die ProcessMessage-Methode, die für das eigentliche
    /// Bearbeiten der jeweiligen Statespezifischen Aufgaben verantwortlich ist.
    /// </summary>
    internal abstract class ServerState : State
    {
        /// <summary>
        /// CallMethod runs the remote method, SendMessage returns a message to the client,
        /// CallNextState feeds the output straight into the next state.
        /// </summary>
        internal enum Response:int { CallMethod, SendMessage, CallNextState }


        internal ServerState(ServerStateMachine serverStateMachine)
            : base(serverStateMachine)
        {
        }

        internal ServerStateMachine ServerStateMachine
        {
            get
            {
                // The constructor only accepts a ServerStateMachine, so this cast holds.
                return (ServerStateMachine)_stateMachine;
            }
        }

        /// <summary>
        /// Must call SetNextState before returning, or the machine throws.
        /// </summary>
        internal abstract Response ProcessMessage(H2Message requestMessage, out H2Message responseMessage);
    }
}
