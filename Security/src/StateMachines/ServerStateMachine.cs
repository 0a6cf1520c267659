/*
 * Server state machine for one transaction. It builds Initial, ProcessAuthenticationRequest,
 * ProcessMethodCall and ProcessMethodResponse with fixed transitions and starts in Initial.
 * ProcessMessage runs the current state, commits the successor that state chose, and loops while
 * states answer CallNextState, passing each output in as the next input. The loop ends with
 * CallMethod, meaning the remote method should run, or with SendMessage, meaning the output goes
 * back to the client. States reach the configuration and the owning ServerAuthenticationManager
 * through this machine.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Runtime.Remoting.Channels;
using Security.Messages;
using Security.Exceptions;
using Security.Configuration;
using Security.StateMachines.ServerStates;

namespace Security.StateMachines
{
    /// <summary>
    /// Der Zustandsautomat im Server. Beinhaltet die Zustände und
    /// verwaltet die Kommunikation zwischen Client und Server.
    /// </summary>
    internal class ServerStateMachine : StateMachine
    {
        /// <summary>
        /// Only these two outcomes leave the machine, because the loop consumes CallNextState.
        /// </summary>
        internal enum Response:int { CallMethod, SendMessage }


        private ServerConfiguration _serverConfiguration;
        private ServerAuthenticationManager _serverAuthenticationManager;
        private bool _disposed = false;


        /// <summary>
        /// Every state receives this machine so that SetNextState can store the chosen successor in
        /// NextState.
        /// </summary>
        internal ServerStateMachine(ServerConfiguration serverConfiguration, ServerAuthenticationManager serverAuthenticationManager)
        {
            _serverConfiguration = serverConfiguration;
            _serverAuthenticationManager = serverAuthenticationManager;

            // StateMachine
            State s0 = new Initial(this);
            State s1 = new ProcessAuthenticationRequest(this);
            State s2 = new ProcessMethodCall(this);
            State s3 = new ProcessMethodResponse(this);

            // Zustandsübergänge
            s0.SetTransitions(new State[] { s1, s2 });
            // Each list limits what SetNextState may choose for that state. The method call state
            // can go on to the method response state or back to Initial, while the authentication
            // and response states can only go back to Initial.
            s1.SetTransitions(new State[] { s0 });
            s2.SetTransitions(new State[] { s3, s0 });
            s3.SetTransitions(new State[] { s0 });

            // Zustände in StateMachine einordnen
            _states = new State[] { s0, s2, s3 };

            // Anfang der StateMachine
            _currentState = s0;
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes sure the base Dispose runs only once.
            if (!_disposed)
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }

        internal State CurrentState
        {
            get
            {
                return _currentState;
            }
        }

        internal ServerConfiguration ServerConfiguration
        {
            get
            {
                return _serverConfiguration;
            }
            set
            {
                _serverConfiguration = value;
            }
        }

        internal ServerAuthenticationManager ServerAuthenticationManager
        {
            get
            {
                return _serverAuthenticationManager;
            }
            set
            {
                _serverAuthenticationManager = value;
            }
        }

        internal ServerStateMachine.Response ProcessMessage(H2Message inputMessage, out H2Message outputMessage)
        {
            outputMessage = null;

            // Zurück zum aufrufenden Kontext (Caller), falls
            // es nichts mehr zu tun gibt. Ansonsten wird mit
            // dem Zustand, in den als nächstes gewechselt
            // werden soll, innerhalb des SecuritySinks fortgefahren.
            ServerState.Response nextSinkAction;
            // Trace: an H2MethodCall reaches Initial, which returns CallNextState with the same
            // message and chooses ProcessMethodCall. On the second pass ProcessMethodCall finds a
            // principal and returns CallMethod, which ends the loop with ProcessMethodResponse as
            // the current state.
            do
            {
                outputMessage = null;

                // Hole den aktuellen Zustand, um die "ProcessMessage"-Methode in diesem auszuführen.
                ServerState currentServerState = (ServerState)_currentState;

                // Verarbeite die Anforderung durch die entsprechende "ProcessMessage"-Methode.
                nextSinkAction = currentServerState.ProcessMessage(inputMessage, out outputMessage);

                // The successor must be committed after every state call.
                // SetCurrentStateToNextState throws if the state chose none.
                SetCurrentStateToNextState();

                if (nextSinkAction == ServerState.Response.CallNextState)
                {
                    // The output becomes the next input only on CallNextState. Otherwise it leaves
                    // the method through outputMessage.
                    inputMessage = outputMessage;
                }
            }
            while (nextSinkAction == ServerState.Response.CallNextState);
            
            ServerStateMachine.Response result = ServerStateMachine.Response.SendMessage;
            // Maps the state's answer onto the machine's answer. Every value except CallMethod
            // becomes SendMessage.
            if (nextSinkAction == ServerState.Response.CallMethod)
            {
                result = ServerStateMachine.Response.CallMethod;
            }
            else // nextSinkAction == ServerState.Response.SendMessage
            {
                result = ServerStateMachine.Response.SendMessage;
            }
            return result;
        }
    }
}
