/*
 * Drives one client-side remoting transaction through a ClientStateMachine, sending the protocol
 * messages it produces to the next channel sink in transport headers and feeding the replies back
 * into the machine. The synchronous path loops until the machine answers ReturnToCaller. Each
 * SendMessage answer becomes a header-only round trip, and CallMethod sends the real call. The
 * asynchronous path runs the same handshake synchronously, then sends the real call asynchronously
 * after pushing the owning sink on the sink stack, so the reply comes back to AsyncProcessResponse
 * through that sink. Every outgoing message is tagged with the transaction guid so replies can be
 * matched to this instance.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Security.Principal;
using Security.Exceptions;
using Security.StateMachines;

namespace Security
{
	//Client-Seitig --->>>
	/// <summary>
	/// Helferklasse für den SecuritySink, um die implementierten Authentifizierungsfunktionen
	/// auf Transaktionsbasis auslagern zu können!
	/// </summary>
	internal class ClientAuthenticationManager : AuthenticationManager
	{
		// Member Variables
		ClientStateMachine _clientStateMachine;
		/// <summary>
		/// Identifies this transaction and is written into every outgoing header, so the owning
		/// sink can find this instance again when an asynchronous reply arrives.
		/// </summary>
		Guid _transactionGuid;
		/// <summary>
		/// The sink that created this manager: its NextChannelSink carries all traffic, and it is
		/// pushed on the sink stack so asynchronous replies return to it.
		/// </summary>
		IClientChannelSink _clientChannelSink = null;
		private bool disposed;


		// Constructor
		internal ClientAuthenticationManager(Guid transactionGuid, IClientChannelSink clientChannelSink)
		{
			this._transactionGuid = transactionGuid;
			_clientChannelSink = clientChannelSink;
			this._clientStateMachine = new ClientStateMachine(this);
		}


		// Properties
		internal Guid TransactionGuid
		{
			get { return this._transactionGuid; }
		}

		#region IDisposable

		/// <summary>
		/// Explizites Disposen der ClientAuthenticationManager-Instanz.
		/// </summary>
		/// <param name="disposing">
		/// true: verwaltete und unverwaltete Ressourcen freigeben.
		/// false: Freigabe nur der von Ihnen selbst unverwalteten Ressourcen!
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing, and base.Dispose runs in finally
			// so it is reached even if disposing the state machine throws.
			if (!this.disposed)
			{
				try
				{
					if (disposing)
					{
						if (this._clientStateMachine != null)
						{
							this._clientStateMachine.Dispose();
							this._clientStateMachine = null;
						}
					}
					this.disposed = true;
				}
				finally
				{
					// Call base class implementation.
					base.Dispose(disposing);
				}
			}
		}
		#endregion

		#region Synchronous Methods
		internal void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			responseHeaders = null;
			responseStream = null;

			ITransportHeaders messageToSendHeaders = requestHeaders;
			Stream messageToSendStream = requestStream;

			// inputMessage starts null, so the machine's first step runs without a server reply;
			// after that it holds the message taken from the last response header.
			Security.Messages.H2Message inputMessage = null;
			Security.Messages.H2Message outputMessage = null;
			ClientStateMachine.Response response;
			// Each pass hands the last reply to the machine and acts on its answer. CallMethod
			// sends the real request and keeps its response headers and stream for the caller, and
			// SendMessage makes a header-only round trip. Any other answer except ReturnToCaller
			// repeats the pass with the same inputMessage.
			do
			{
				outputMessage = null;
				System.Diagnostics.Debug.WriteLine("ProcessMessage: BEFORE - ClientState: " + this._clientStateMachine.CurrentState.GetType().Name);
				response = _clientStateMachine.ProcessMessage(inputMessage, out outputMessage);
				System.Diagnostics.Debug.WriteLine("ProcessMessage: AFTER - ClientState: " + this._clientStateMachine.CurrentState.GetType().Name);

				if (response == ClientStateMachine.Response.CallMethod)
				{
					System.Diagnostics.Debug.WriteLine("ProcessMessage() MethodCall");
					this.CallMethod(outputMessage, msg, messageToSendHeaders, messageToSendStream, out inputMessage, out responseHeaders, out responseStream);
				}
				else if (response == ClientStateMachine.Response.SendMessage)
				{
					this.SendMessage(outputMessage, msg, out inputMessage);
				}
			}
			while (response != ClientStateMachine.Response.ReturnToCaller);
		}

		/// <summary>
		/// Sends the protocol message alone: fresh headers and an empty MemoryStream go down the
		/// chain with the original IMessage. The response stream is dropped, and only the message
		/// in the reply header is returned.
		/// </summary>
		private void SendMessage(Security.Messages.H2Message inputMessage, IMessage message, out Security.Messages.H2Message outputMessage)
		{
			outputMessage = null;

			ITransportHeaders headers = new TransportHeaders();
			Stream stream = new MemoryStream();

			AuthenticationManager.AddMessageToHeader(this.TransactionGuid, inputMessage, headers);

			ITransportHeaders responseHeaders;
			Stream responseStream;
			this._clientChannelSink.NextChannelSink.ProcessMessage(message, headers, stream, out responseHeaders, out responseStream);

			outputMessage = AuthenticationManager.GetMessageFromHeader(responseHeaders).Message;
		}

		/// <summary>
		/// Sends the real request with the protocol message added to the caller's own headers; the
		/// headers and stream that come back are what ProcessMessage passes out to its caller.
		/// </summary>
		private void CallMethod(Security.Messages.H2Message inputMessage, IMessage message,
			ITransportHeaders requestHeaders, Stream requestStream,
			out Security.Messages.H2Message outputMessage, out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			outputMessage = null;
			responseHeaders = null;
			responseStream = null;

			AuthenticationManager.AddMessageToHeader(this.TransactionGuid, inputMessage, requestHeaders);
			this._clientChannelSink.NextChannelSink.ProcessMessage(message, requestHeaders, requestStream, out responseHeaders, out responseStream);
			outputMessage = AuthenticationManager.GetMessageFromHeader(responseHeaders).Message;
		}
		#endregion
		#region Asynchronous Methods
		internal void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream)
		{
			// One-way methods get no reply, so they cannot take part in a handshake that waits for
			// server answers and follow a separate two-step path.
			bool methodIsOneWay = ((IMethodMessage)msg).MethodBase.IsDefined(typeof(OneWayAttribute), false);

			if (methodIsOneWay)
			{
				this.OneWayRequest(sinkStack, msg, headers, stream);
				return;
			}

			this.AsyncRequest(sinkStack, msg, headers, stream);
		}

		/// <summary>
		/// Expects the machine's first answer to be CallMethod and throws otherwise. Because no
		/// reply will arrive, it then builds an H2MethodResponse from the thread principal's
		/// session guid so the machine can finish with ReturnToCaller. The cast requires
		/// Thread.CurrentPrincipal to be an H2Principal.
		/// </summary>
		private void OneWayRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream)
		{
			Security.Messages.H2Message inputMessage = null;
			Security.Messages.H2Message outputMessage = null;

			//Secure-State -> GenerateMethodCall (Request)
			ClientStateMachine.Response response = _clientStateMachine.ProcessMessage(inputMessage, out outputMessage);
			if (response != ClientStateMachine.Response.CallMethod)
			{
				throw new Exceptions.SecuritySinkProtocolException("ClientSecuritySink bearbeitet einen OneWay AsyncProcessRequest(): Dabei ist der Statusübergang der StateMachine fehlgeschlagen!");
			}
			this.CallAsyncMethod(sinkStack, outputMessage, msg, headers, stream);

			//NoAuthenticated/Authenticated -> Initial (Response)
			outputMessage = null;
			inputMessage = new Security.Messages.H2MethodResponse(((H2Principal)System.Threading.Thread.CurrentPrincipal).SessionGuid);
			response = _clientStateMachine.ProcessMessage(inputMessage, out outputMessage);
			if (response != ClientStateMachine.Response.ReturnToCaller)
			{
				throw new Exceptions.SecuritySinkProtocolException("ClientSecuritySink bearbeitet einen OneWay AsyncProcessRequest(): Dabei ist der Statusübergang der StateMachine fehlgeschlagen!");
			}
		}

		/// <summary>
		/// Runs any handshake synchronously through SendMessage and stops at the first CallMethod,
		/// whose request goes out asynchronously; the machine's next step happens in
		/// AsyncProcessResponse when the reply arrives.
		/// </summary>
		private void AsyncRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream)
		{
			Security.Messages.H2Message inputMessage = null;
			Security.Messages.H2Message outputMessage = null;
			ClientStateMachine.Response response;
			do
			{
				outputMessage = null;
				response = _clientStateMachine.ProcessMessage(inputMessage, out outputMessage);

				if (response == ClientStateMachine.Response.CallMethod)
				{
					this.CallAsyncMethod(sinkStack, outputMessage, msg, headers, stream);
				}
				else if (response == ClientStateMachine.Response.SendMessage)
				{
					this.SendMessage(outputMessage, msg, out inputMessage);
				}
			}
			while (response != ClientStateMachine.Response.CallMethod);
		}

		/// <summary>
		/// Pushing the owning sink before forwarding makes the remoting stack call its
		/// AsyncProcessResponse with the reply. The pushed state is null because the transaction
		/// guid in the reply header is what locates this manager.
		/// </summary>
		private void CallAsyncMethod(IClientChannelSinkStack sinkStack, Security.Messages.H2Message inputMessage, IMessage msg, ITransportHeaders headers, Stream stream)
		{
			AuthenticationManager.AddMessageToHeader(this.TransactionGuid, inputMessage, headers);

			sinkStack.Push(this._clientChannelSink, null);

			this._clientChannelSink.NextChannelSink.AsyncProcessRequest(sinkStack, msg, headers, stream);
		}

		/// <summary>
		/// The server's reply message must move the machine to ReturnToCaller before the response
		/// goes further up the stack.
		/// </summary>
		internal void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack,
			Object state, Security.Messages.H2Message inputMessage, ITransportHeaders headers, Stream stream)
		{
			Security.Messages.H2Message outputMessage = null;
			ClientStateMachine.Response response = _clientStateMachine.ProcessMessage(inputMessage, out outputMessage);
			if (response != ClientStateMachine.Response.ReturnToCaller)
			{
				throw new Exceptions.SecuritySinkProtocolException("ClientSecuritySink bearbeitet einen OneWay AsyncProcessRequest(): Dabei ist der Statusübergang der StateMachine fehlgeschlagen!");
			}

			this.SendAsyncResponse(sinkStack, state, headers, stream);
		}

		private void SendAsyncResponse(IClientResponseChannelSinkStack sinkStack, Object state,
			ITransportHeaders headers, Stream stream)
		{
			//Die Informationen der Sicherheitsschicht stehen in den Headers, nicht im Stream.
			//Der Stream wird daher unverändert weitergereicht.
			sinkStack.AsyncProcessResponse(headers, stream);
		}

		#endregion
	}
}
