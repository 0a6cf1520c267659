/*
 * Holds both ends of the security channel sinks for .NET Remoting. On the server,
 * ServerAuthenticationManager drives a ServerStateMachine for one transaction. Protocol replies
 * are written into the response headers, and when the machine allows the call, the next sink runs
 * under the authenticated principal. On the client, SecurityClientChannelSink creates a
 * ClientAuthenticationManager with a new transaction guid for each call and registers it so
 * asynchronous replies can be matched. It can also swap the thread principal for a shared
 * impersonated H2Principal for the length of the call.
 */
using System;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using Security.Configuration;

namespace Security
{
	//ServerSeitig --->>>
	internal class ServerAuthenticationManager : AuthenticationManager
	{
		// Member Variables
		private Guid _transactionGuid;
		/// <summary>
		/// Process-wide singleton that Dispose later removes this transaction from.
		/// </summary>
		private ServerAuthenticationList _serverAuthenticationList = ServerAuthenticationList.Instance;
		private Security.StateMachines.ServerStateMachine _serverStateMachine;

		private bool _disposed;
		IServerChannelSink _serverChannelSink = null;
		/// <summary>
		/// Set by the authentication state once credentials are accepted; CallMethod throws while
		/// it is still null.
		/// </summary>
		H2Principal _callingPrincipal = null;


		// Constructor
		internal ServerAuthenticationManager(Guid transactionGuid, IServerChannelSink serverChannelSink, Security.Configuration.ServerConfiguration serverConfiguration)
		{
			_transactionGuid = transactionGuid;
			_serverStateMachine = new Security.StateMachines.ServerStateMachine(serverConfiguration, this);
			_serverChannelSink = serverChannelSink;
		}


		// Properties
		internal Guid TransactionGuid
		{
			get { return this._transactionGuid; }
		}

		internal H2Principal CallingPrincipal
		{
			get { return this._callingPrincipal; }
			set
			{
				this._callingPrincipal = value;
			}
		}

		#region IDisposable


		/// <summary>
		/// Explizites Disposen der ServerAuthenticationManager-Instanz und entsprechende Aktionen, wie z.B.
		/// das Aufräumen der verwalteten TransactionList.
		/// </summary>
		/// <param name="disposing">
		/// true: verwaltete sowie unverwaltete Ressourcen werden entfernt
		/// false: Über den Destructor wurde die Methode aufgerufen. Es müssen somit nur unverwaltete Ressourcen entfernt werden,
		/// da verwaltete bereits vom Garbage-Collector entfernt wurden
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (!this._disposed)
			{
				try
				{
					if (disposing)
					{
						if (_serverAuthenticationList != null)
						{
							_serverAuthenticationList.RemoveTransaction(this.TransactionGuid);
						}
						if (_serverStateMachine != null)
						{
							this._serverStateMachine.Dispose();
							this._serverStateMachine = null;
						}
					}
					this._disposed = true;
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}
		#endregion


		internal System.Runtime.Remoting.Channels.ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, Security.Messages.H2Message inputMessage, IMessage requestMsg, ITransportHeaders requestHeaders, System.IO.Stream requestStream, out Security.Messages.H2Message outputMessage, out IMessage responseMsg, out ITransportHeaders responseHeaders, out System.IO.Stream responseStream)
		{
			// responseHeaders and responseStream start as empty objects so a SendMessage answer
			// has headers to write into even when no method is called; a CallMethod replaces them
			// with what the next sink returns.
			ServerProcessing serverProcessing = ServerProcessing.Complete;

			responseMsg = null;
			responseHeaders = new TransportHeaders();
			responseStream = new MemoryStream();
			
			Security.StateMachines.ServerStateMachine.Response response;
			// The loop continues only after a CallMethod that did not go async, and then hands the
			// message sent with the call back to the machine. For example, if the machine answers
			// CallMethod and the next sink returns Complete, the machine runs again with that
			// message. A following SendMessage then adds its reply to the headers the next sink
			// returned and ends the loop. An Async result ends the loop at once.
			do
			{
				outputMessage = null;
				response = _serverStateMachine.ProcessMessage(inputMessage, out outputMessage);

				if (response == Security.StateMachines.ServerStateMachine.Response.CallMethod)
				{
					serverProcessing = this.CallMethod(sinkStack, outputMessage, requestMsg, requestHeaders, requestStream, out responseMsg, out responseHeaders, out responseStream);
				}
				else if (response == Security.StateMachines.ServerStateMachine.Response.SendMessage)
				{
					this.SendMessage(outputMessage, ref responseHeaders);
				}
				if (response == Security.StateMachines.ServerStateMachine.Response.CallMethod)
				{
					inputMessage = outputMessage;
				}
			} while (serverProcessing != ServerProcessing.Async && response == Security.StateMachines.ServerStateMachine.Response.CallMethod);
			return serverProcessing;
		}

		/// <summary>
		/// Runs when an asynchronous call completes. The machine must answer SendMessage here, and
		/// its message is added to the response headers before they go up the stack.
		/// </summary>
		internal void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, Security.Messages.H2Message inputMessage, IMessage msg, ITransportHeaders headers, Stream stream)
		{
			Security.Messages.H2Message outputMessage = null;
			Security.StateMachines.ServerStateMachine.Response response = this._serverStateMachine.ProcessMessage(inputMessage, out outputMessage);

			if (response != Security.StateMachines.ServerStateMachine.Response.SendMessage)
			{
				throw new Security.Exceptions.SecuritySinkException(
					"Interner Fehler!\nDie serverseitige Methode AsyncProcessResponse() hat einen verfrühten StateMachine Statusübergang durchgeführt!");
			}

			this.SendAsyncResponse(sinkStack, outputMessage, msg, headers, stream);
		}

		#region private Methoden
		/// <summary>
		/// Only adds the message to the headers; they reach the client when ProcessMessage returns.
		/// </summary>
		private void SendMessage(Security.Messages.H2Message inputMessage, ref ITransportHeaders responseHeaders)
		{
			AuthenticationManager.AddMessageToHeader(this.TransactionGuid, inputMessage, responseHeaders);
		}

		private void SendAsyncResponse(IServerResponseChannelSinkStack sinkStack, Security.Messages.H2Message inputMessage, IMessage msg, ITransportHeaders headers, Stream stream)
		{
			AuthenticationManager.AddMessageToHeader(this.TransactionGuid, inputMessage, headers);

			sinkStack.AsyncProcessResponse(msg, headers, stream);
		}

		/// <summary>
		/// Runs the next sink with the calling principal on the thread and this sink pushed with an
		/// envelope of transaction guid and message as its state. For Complete and OneWay no
		/// asynchronous response will follow, so the sink is popped again; for Async it stays on
		/// the stack so the response can reach this sink.
		/// </summary>
		private ServerProcessing CallMethod(IServerChannelSinkStack sinkStack, Security.Messages.H2Message inputMessage, IMessage requestMsg, ITransportHeaders requestHeaders, Stream requestStream, out IMessage responseMsg, out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			ServerProcessing serverProcessing = ServerProcessing.Complete;

			System.Security.Principal.IPrincipal oldPrincipal = null;
			responseMsg = null;
			responseHeaders = null;
			responseStream = null;

			try
			{
				// Captured before the null check so the finally block can restore it even when the
				// throw below is taken.
				oldPrincipal = System.Threading.Thread.CurrentPrincipal;
				if (_callingPrincipal != null)
				{
					System.Threading.Thread.CurrentPrincipal = (System.Security.Principal.IPrincipal)this._callingPrincipal;
				}
				else
				{
					throw new Security.Exceptions.SecuritySinkException("Keinen H2Principal gefunden! Benutzer scheint nicht angemeldet zu sein!");
				}

				Security.Messages.H2MessageEnvelope outputMessageEnvelope =
						new Security.Messages.H2MessageEnvelope(this.TransactionGuid, inputMessage);
				sinkStack.Push(this._serverChannelSink, outputMessageEnvelope);
				serverProcessing = this._serverChannelSink.NextChannelSink.ProcessMessage(sinkStack,
																						  requestMsg,
																						  requestHeaders,
																						  requestStream,
																						  out responseMsg,
																						  out responseHeaders,
																						  out responseStream);

				switch (serverProcessing)
				{
					case ServerProcessing.Complete:
						sinkStack.Pop(this._serverChannelSink);
						break;
					case ServerProcessing.OneWay:
						sinkStack.Pop(this._serverChannelSink);
						break;
					case ServerProcessing.Async:
						break;
				}
			}
			finally
			{
				if (oldPrincipal != null)
				{
					System.Threading.Thread.CurrentPrincipal = oldPrincipal;
					oldPrincipal = null;
				}
			}

			return serverProcessing;
		}

		#endregion
	}


	//Client-Seitig --->>>
	/// <summary>
	/// Clientseitige Senke
	/// </summary>
	public class SecurityClientChannelSink : BaseChannelSinkWithProperties, IClientChannelSink
	{
		// Member Variables
		private IClientChannelSink _nextChannelSink;
		/// <summary>
		/// Read on every call for ImpersonationLevel and, when a principal has to be built, for the
		/// username and password.
		/// </summary>
		Security.Configuration.ClientConfiguration _clientConfiguration;
		/// <summary>
		/// Maps transaction guids to the managers of calls in flight.
		/// </summary>
		private ClientAuthenticationList _clientAuthenticationSessionList = new ClientAuthenticationList();
		/// <summary>
		/// Guards the static principal. Every wait on it times out after 100 ms, and
		/// ReaderWriterLock throws ApplicationException on a timeout.
		/// </summary>
		private System.Threading.ReaderWriterLock _rwLock = new System.Threading.ReaderWriterLock();
		/// <summary>
		/// The principal that was on the thread before ImpersonatePrincipal; RevertPrincipal puts
		/// it back.
		/// </summary>
		System.Security.Principal.IPrincipal _oldPrincipal = null;
		/// <summary>
		/// Static, so every client sink in the process shares one impersonated principal and the
		/// session guid it carries. A sink configured for another user builds its own in its place.
		/// </summary>
		private static H2Principal _impersonatedPrincipal;


		// Constructor
		public SecurityClientChannelSink(IClientChannelSink nextChannelSink, Security.Configuration.ClientConfiguration clientConfiguration)
		{
			this._nextChannelSink = nextChannelSink;
			this._clientConfiguration = (Security.Configuration.ClientConfiguration)clientConfiguration.Clone();
		}


		#region IClientChannelSink Members
		/// <summary>
		/// Sendet einen Methodenaufruf asynchron und nimmt dabei die Authentifizierung vor.
		/// </summary>
		public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream)
		{
			System.Diagnostics.Debug.WriteLine("AsyncProcessRequest() - Starte Async-Authentifizierung und Senden");

			if (this._clientConfiguration.ImpersonationLevel == ImpersonationLevel.Impersonate)
			{
				this.ImpersonatePrincipal();
			}

			// The manager stays registered after a successful send because AsyncProcessResponse
			// finds it by the transaction guid carried back in the reply header; only a failure
			// removes it here. Impersonation is reverted once the request has gone out, and
			// AsyncProcessResponse impersonates again for the reply.
			Guid transactionGuid = Guid.NewGuid();
			ClientAuthenticationManager clientAuthenticationManager = new ClientAuthenticationManager(transactionGuid, this);

			this._clientAuthenticationSessionList.AddTransaction(transactionGuid, clientAuthenticationManager);

			try
			{
				clientAuthenticationManager.AsyncProcessRequest(sinkStack, msg, headers, stream);
			}
			catch
			{
				this._clientAuthenticationSessionList.RemoveTransaction(transactionGuid);
				if (this._clientConfiguration.ImpersonationLevel == ImpersonationLevel.Impersonate)
				{
					this.RevertPrincipal();
				}
				throw;
			}

			if (this._clientConfiguration.ImpersonationLevel == ImpersonationLevel.Impersonate)
			{
				this.RevertPrincipal();
			}

			System.Diagnostics.Debug.WriteLine("AsyncProcessRequest() - beendet!");
		}

		/// <summary>
		/// Behandelt eine asynchrone Antwort des Servers und reicht sie an den Client weiter.
		/// </summary>
		public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, Object state, ITransportHeaders headers, Stream stream)
		{
			System.Diagnostics.Debug.WriteLine("AsyncProcessResponse()");

			if (this._clientConfiguration.ImpersonationLevel == ImpersonationLevel.Impersonate)
			{
				this.ImpersonatePrincipal();
			}

			// The reply header carries the transaction guid, which selects the manager registered
			// by AsyncProcessRequest; an unknown guid throws.
			Security.Messages.H2MessageEnvelope messageEnvelope = AuthenticationManager.GetMessageFromHeader(headers);
			Security.Messages.H2Message inputMessage = messageEnvelope.Message;

			ClientAuthenticationManager clientAuthenticationManager = this._clientAuthenticationSessionList.GetClientAuthenticationManager(messageEnvelope.TransactionGuid);
			if (clientAuthenticationManager == null)
			{
				throw new Security.Exceptions.SecuritySinkProtocolException("Cannot find transactionGuid!");
			}

			clientAuthenticationManager.AsyncProcessResponse(sinkStack, state, inputMessage, headers, stream);

			// The transaction ends with this reply, so its entry is dropped here.
			this._clientAuthenticationSessionList.RemoveTransaction(messageEnvelope.TransactionGuid);

			if (this._clientConfiguration.ImpersonationLevel == ImpersonationLevel.Impersonate)
			{
				this.RevertPrincipal();
			}

			System.Diagnostics.Debug.WriteLine("AsyncProcessResponse() - beendet!");
		}

		public Stream GetRequestStream(IMessage msg, ITransportHeaders headers)
		{
			// Null tells the remoting chain that this sink supplies no request stream of its own.
			return null;
		}

		public IClientChannelSink NextChannelSink
		{
			get { return this._nextChannelSink; }
		}

		/// <summary>
		/// Führt den synchronen Sendevorgang samt Authentifizierung durch und verarbeitet die Antwort.
		/// </summary>
		public void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			if (this._clientConfiguration.ImpersonationLevel == ImpersonationLevel.Impersonate)
			{
				this.ImpersonatePrincipal();
			}

			System.Diagnostics.Debug.WriteLine("ProcessMessage() - Starte Sync-Methoden - Senden");

			responseHeaders = null;
			responseStream = null;

			// A new guid and manager are created for each call. The finally block removes the
			// entry and reverts impersonation whether the call returns or throws.
			Guid transactionGuid = Guid.NewGuid();
			ClientAuthenticationManager clientAuthenticationManager = new ClientAuthenticationManager(transactionGuid, this);

			this._clientAuthenticationSessionList.AddTransaction(transactionGuid, clientAuthenticationManager);

			try
			{
				clientAuthenticationManager.ProcessMessage(msg, requestHeaders, requestStream, out responseHeaders, out responseStream);
			}
			finally
			{
				this._clientAuthenticationSessionList.RemoveTransaction(transactionGuid);
				clientAuthenticationManager = null;

				if (this._clientConfiguration.ImpersonationLevel == ImpersonationLevel.Impersonate)
				{
					this.RevertPrincipal();
				}
			}

			System.Diagnostics.Debug.WriteLine("ProcessMessage() - Sync-Methoden-Aufruf  - beendet!");
		}
		public ClientConfiguration ClientConfiguration
		{
			get { return this._clientConfiguration; }
		}

		#endregion

		#region Impersonate
		/// <summary>
		/// Methode, um den Thread mit der Identität von ClientConfiguration.Username und ClientConfiguration.Password zu impersonieren
		/// </summary>
		private void ImpersonatePrincipal()
		{
			try
			{
				this._rwLock.AcquireReaderLock(100);
				// Checked under the reader lock, and the writer lock is taken only when a
				// principal still has to be built for this sink's user.
				if (_impersonatedPrincipal == null || ((H2Identity)_impersonatedPrincipal.Identity).Username != this._clientConfiguration.Username)
				{
					System.Threading.LockCookie lockCookie = this._rwLock.UpgradeToWriterLock(100);
					// Both credentials must be non-empty before a principal is built; otherwise
					// SecuritySinkInvalidCredentialsException is thrown.
					if (string.IsNullOrEmpty(this._clientConfiguration.Username))
					{
						throw new Security.Exceptions.SecuritySinkInvalidCredentialsException("Username ist Null oder leer!");
					}
					if (string.IsNullOrEmpty(this._clientConfiguration.Password))
					{
						throw new Security.Exceptions.SecuritySinkInvalidCredentialsException("Password ist Null oder leer!");
					}
					// The identity is built with the host "localhost", and the new principal
					// replaces the shared static one.
					_impersonatedPrincipal = new H2Principal(new H2Identity(this._clientConfiguration.Username, this._clientConfiguration.Password, "localhost"));
					this._rwLock.DowngradeFromWriterLock(ref lockCookie);
				}

				// The previous principal is saved per sink instance, then the shared principal is
				// placed on the calling thread.
				this._oldPrincipal = System.Threading.Thread.CurrentPrincipal;

				System.Threading.Thread.CurrentPrincipal = (System.Security.Principal.IPrincipal)_impersonatedPrincipal;
			}
			finally
			{ this._rwLock.ReleaseReaderLock(); }
		}

		private void RevertPrincipal()
		{
			try
			{
				this._rwLock.AcquireWriterLock(100);

				// The thread's principal is copied back into the shared field before reverting.
				// Changes made during the call, such as ProcessMethodResponse clearing the session
				// guid, therefore carry over to the next call. The cast throws if the thread's
				// principal is not an H2Principal.
				_impersonatedPrincipal = (H2Principal)System.Threading.Thread.CurrentPrincipal;
				System.Threading.Thread.CurrentPrincipal = this._oldPrincipal;
			}
			finally
			{ this._rwLock.ReleaseWriterLock(); }
		}
		#endregion
	}
}
