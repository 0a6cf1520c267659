using System;
using System.Security.Cryptography;
using System.Threading;
using Security;
using Security.Messages;

namespace Security.StateMachines
{
	/// <summary>
	/// Summary description for ClientStateMachine.
	/// </summary>
	internal class ClientStateMachine : StateMachine
	{
		#region Variables
		/// <summary>
		/// Set once by the constructor and replaceable through the property; the states reach the
		/// manager through this machine.
		/// </summary>
		ClientAuthenticationManager _clientAuthenticationManager;
		private bool _disposed = false;
		#endregion

		#region Constructor and destructor

		/// <summary>
		/// Constructs an instance of the ClientStateMachine class.
		/// </summary>
		internal ClientStateMachine(ClientAuthenticationManager clientAuthenticationManager)
		{
			_clientAuthenticationManager = clientAuthenticationManager;

			#region Create all the states
			// Every state receives this machine so that it can pick its own successor with
			// SetNextState.
			State initial = new ClientStates.Initial(this);
			State generateAuthenticationRequest = new ClientStates.GenerateAuthenticationRequest(this);
			State processAuthenticationResponse = new ClientStates.ProcessAuthenticationResponse(this);
			State generateMethodCall = new ClientStates.GenerateMethodCall(this);
			State processMethodResponse = new ClientStates.ProcessMethodResponse(this);
			State authenticated = new ClientStates.Authenticated(this);
			#endregion

			#region Set successors-relations of all states
			initial.SetTransitions(new State[]{generateAuthenticationRequest});
			generateAuthenticationRequest.SetTransitions(new State[]{processAuthenticationResponse});
			processAuthenticationResponse.SetTransitions(new State[]{generateMethodCall});
			generateMethodCall.SetTransitions(new State[]{processMethodResponse});
			// After a method response the machine either falls back to Initial, which starts a new
			// login, or moves to Authenticated, which keeps the session.
			processMethodResponse.SetTransitions(new State[]{initial, authenticated});
			authenticated.SetTransitions(new State[]{generateMethodCall});
			#endregion

			_states = new State[]{initial, generateAuthenticationRequest, 
									 processAuthenticationResponse, generateMethodCall,
									 processMethodResponse, authenticated};

			//Check if the client is already and still authenticated
			if(((H2Principal)Thread.CurrentPrincipal).SessionGuid != Guid.Empty)
				_currentState = authenticated;
			else
				_currentState = initial;
		}

		protected override void Dispose(bool disposing)
		{
			// The guard makes repeated Dispose calls reach the base only once.
			if(!_disposed)
			{
				_disposed = true;
				base.Dispose(disposing);
			}
		}
		#endregion

		#region Internal properties
		/// <summary>
		/// This property gets the current State.
		/// </summary>
		internal State CurrentState
		{
			get
			{
				return _currentState;
			}
		}

		/// <summary>
		/// If the ClientStateMachine is created, the ClientAuthenticatioManager is automatically set.
		/// </summary>
		internal ClientAuthenticationManager ClientAuthenticationManager
		{
			get
			{
				return _clientAuthenticationManager;
			}
			set
			{
				_clientAuthenticationManager = value;
			}
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Returns a value that specifies how the caller of the ClientStateMachine has to go on. 
		/// If anything was wrong, an exception is thrown.
		/// </summary>
		/// <param name="inputMessage">The client message to be passed to the state</param>
		/// <param name="outputMessage">A reference to return a message from the states if a message should be returned.</param>
		/// <returns>
		/// 0: Call the method.<P>
		/// 1: Send further messages.<P>
		/// 2: Return to the caller.<P>
		/// </returns>
		internal Response ProcessMessage(H2Message inputMessage, out H2Message outputMessage)
		{
			outputMessage = null;

			ClientState.Response response;

			do
			{
				// The out value is cleared on every pass so that a state which sets nothing leaves
				// no stale message from the previous state.
				outputMessage = null;

				ClientState currentState = (ClientState)CurrentState;
				response = currentState.ProcessMessage(inputMessage, out outputMessage);
				// The machine advances even when the state did not return CallNextState, so the
				// next call starts in the state the current one chose. A state that throws leaves
				// the current state unchanged.
				SetCurrentStateToNextState();
				
				if(response == ClientState.Response.CallNextState)
				{
					// The output of one state becomes the input of the next. For example, Initial
					// passes null on to GenerateAuthenticationRequest.
					inputMessage = outputMessage;
				}
			}
			while(response == ClientState.Response.CallNextState);

			// Any response other than CallMethod or SendMessage maps to ReturnToCaller.
			Response returnResponse = Response.ReturnToCaller;

			//Hierher gekommen, weil entweder alles geklappt hat (-> CallMethod)
			// oder etwas schiefgegangen ist.
			
			//Method call succeeded
			if(response == ClientState.Response.CallMethod)
			{
				returnResponse = Response.CallMethod;
			}
				//Send further messages
			else if(response == ClientState.Response.SendMessage)
			{
				returnResponse = Response.SendMessage;
			}

			return returnResponse;
		}
		#endregion
		
		#region Enumerations
		/// <summary>
		/// An enumeration containing all the possible responses on processMessage.
		/// </summary>
		internal enum Response : int
		{
			CallMethod = 0,
			SendMessage = 1,
			ReturnToCaller = 2
		}
		#endregion
	}
}
