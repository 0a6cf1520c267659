/*
 * Server state that checks the credentials of an H2AuthenticationRequest through the configured
 * IAuthenticationHandler. It answers with SendMessage and moves back to Initial whether or not
 * they are accepted.
 */
using System;
using System.Collections.Generic;
using Security.Messages;
using Security.Exceptions;
using Security;
using Security.Configuration;
using System.Security.Principal;

namespace Security.StateMachines.ServerStates
{
	class ProcessAuthenticationRequest : ServerState
	{
		internal ProcessAuthenticationRequest(ServerStateMachine serverStateMachine)
			: base(serverStateMachine)
		{
		}

		internal override Response ProcessMessage(H2Message requestMessage, out H2Message responseMessage)
		{
			responseMessage = null;

			// A missing or differently typed message throws SecuritySinkMessageHeaderException.
			if (requestMessage == null || requestMessage.GetType() != typeof(H2AuthenticationRequest))
			{
				throw new Security.Exceptions.SecuritySinkMessageHeaderException();
			}

			H2AuthenticationRequest authenticationRequest = (H2AuthenticationRequest)requestMessage;
			
			ServerConfiguration serverConfiguration = this.ServerStateMachine.ServerConfiguration;
			IAuthenticationHandler authenticationHandler = serverConfiguration.AuthenticationHandler;
			
			H2Principal principal = null;
			IDictionary<int, string> allowedDatabases = null;
			string[] roles;

			// On success a new session guid is made, and the principal with its roles and allowed
			// databases is registered in ServerAuthenticationList. It also becomes the manager's
			// CallingPrincipal, so a later CallMethod runs under it. The response carries roles,
			// session guid, databases and host back to the client.
			if (authenticationHandler.IsConnectingIdentityAuthorized(authenticationRequest.Username, authenticationRequest.Password, out allowedDatabases, out roles))
			{
				Guid newSessionGuid = Guid.NewGuid();

				H2Identity identity = new H2Identity(authenticationRequest.Username, authenticationRequest.Password, authenticationRequest.Host, allowedDatabases);
				principal = new H2Principal(identity, roles, newSessionGuid);
				ServerAuthenticationList.Instance.AddSession(newSessionGuid, principal);

				this.ServerStateMachine.ServerAuthenticationManager.CallingPrincipal = principal;

				responseMessage = new Security.Messages.H2AuthenticationResponse(principal.Roles, newSessionGuid, identity.Databases, identity.Host);
			}
			else
			{
				// Rejected credentials create no session and leave CallingPrincipal unchanged.
				responseMessage = new Security.Messages.H2NotAuthenticated();
			}

			this.SetNextState(typeof(Initial));

			return Response.SendMessage;
		}
	}
}
