using System;
using System.Security.Principal;
using System.Threading;
using Security;
using Security.Messages;
using Security.Exceptions;

namespace Security.StateMachines.ClientStates
{
	/// <summary>
	/// Summary description for ProcessAuthenticationResponse.
	/// </summary>
	internal class ProcessAuthenticationResponse : ClientState
	{
		#region Constructor and destructor
		internal ProcessAuthenticationResponse(ClientStateMachine clientStateMachine) : base(clientStateMachine)
		{
		}
		#endregion
		#region Implementation of abstract methods and properties
		internal override Response ProcessMessage(Messages.H2Message requestMessage, out Messages.H2Message responseMessage)
		{
			responseMessage = null;

			// Only an authentication response or a NotAuthenticated message is accepted here. A
			// null message or any other type is a protocol error.
			if(requestMessage == null || (requestMessage.GetType() != typeof(H2AuthenticationResponse) && requestMessage.GetType() != typeof(H2NotAuthenticated)))
			{
				throw new SecuritySinkProtocolException("Der Client-State " + this.GetType().Name + " hat eine unerwartete Nachricht empfangen: " + (requestMessage == null ? "null" : requestMessage.GetType().Name) + "!");
			}

			//Prüfen, ob der Login-Versuch erfolgreich war.
			if(requestMessage.GetType() == typeof(H2AuthenticationResponse))
			{
				//gesetzt: Aktuelle Nachricht interpretieren
				H2AuthenticationResponse authenticationResponse = (H2AuthenticationResponse)requestMessage;

				//Authentication erfolgreich: SessionGuid beim Client speichern				
				H2Principal principal = (H2Principal)Thread.CurrentPrincipal;
				H2Identity oldIdentity = (H2Identity)principal.Identity;
				
				//Vorhandene Identity um Host und DatabaseDisplaynames erweitern!
				H2Identity newIdentity = new H2Identity(
					oldIdentity.Username,
					oldIdentity.Password,
					authenticationResponse.Host,
					authenticationResponse.DatabaseDisplaynames);

				//Identity in Principal Objekt einsetzen!
				H2Principal newPrincipal = new H2Principal(newIdentity, authenticationResponse.Roles, authenticationResponse.SessionGuid);
				
				// This replaces the principal only on the current thread. The constructor of a
				// later state machine checks the SessionGuid stored here.
				Thread.CurrentPrincipal = newPrincipal;

				//Next call, to process the further method call
				SetNextState(typeof(ClientStates.GenerateMethodCall));
				return Response.CallNextState;
			}
			else 
			{
				//Die Authentication Response war NotAuthenticated, es gab keine Exception auf Serverseite: Wahrscheinlich falscher Username, falsches Passwort
				
				H2Principal principal = (H2Principal)Thread.CurrentPrincipal;
				H2Identity identity = (H2Identity)principal.Identity;
				// The session is cleared and the identity is marked as not authenticated before
				// the throw. A later machine then starts from Initial again.
				principal.SessionGuid = Guid.Empty;
				identity.IsAuthenticated = false;
				
				// This exception reports rejected credentials, as distinct from a protocol error.
				throw new SecuritySinkInvalidCredentialsException("Der Nutzername \"" + identity.Username + "\" mit dem angegebenen Passwort ist am Server nicht bekannt!\nBitte überprüfen Sie Benutzername und Passwort!");
			}
		}
		#endregion
	}
}
