using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Reflection;
using Security.Messages;
using Security.Exceptions;
using Security.Configuration;
using System.Runtime.Remoting;

namespace Security
{
    /// <summary>
    /// Der SecuritySink am Server wird für die Methoden der Serverzustände benutzt, die am Server das Protokoll ausführen.
    /// Gleichzeitig bearbeitet er den Stream und bereitet ihn so auf, dass der Stream die nächsten Sinks, wenn nötig,
    /// direkt auf dem vom letztem Sink gesetzten Stream aufbauen können.
    /// </summary>
    public class SecurityServerChannelSink : BaseChannelSinkWithProperties, IServerChannelSink, IDisposable
    {
        /// <summary>
        /// The sink after this one; may be null when this one is last.
        /// </summary>
        private IServerChannelSink _nextChannelSink;
        // Neues ServerAuthenticationHandling
        private ServerAuthenticationList _serverAuthenticationList;
        /// <summary>
        /// Supplies the authentication handler used for the calls.
        /// </summary>
        private ServerConfiguration _serverConfiguration;


        /// <summary>
        /// Every sink shares the single ServerAuthenticationList instance.
        /// </summary>
        public SecurityServerChannelSink(IServerChannelSink nextChannelSink, ServerConfiguration serverConfiguration)
        {
            _nextChannelSink = nextChannelSink;
            _serverConfiguration = serverConfiguration;
            _serverAuthenticationList = ServerAuthenticationList.Instance;
        }

        /// <summary>
        /// The state is the envelope pushed by the synchronous path, so the transaction id can be
        /// looked up again.
        /// </summary>
        public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers, Stream stream)
        {
            // Interne Message vom message-Stack holen
            H2MessageEnvelope messageEnvelope = (H2MessageEnvelope)state;
            H2Message message = messageEnvelope.Message;

            ServerAuthenticationManager serverAuthenticationManager = _serverAuthenticationList.GetServerAuthenticationManager(messageEnvelope.TransactionGuid);
            // Without a manager for this transaction there is nothing to finish the response with.
            if (serverAuthenticationManager == null)
            {
                throw new SecuritySinkProtocolException("Der Client ist nicht authentisiert! Am Server existiert kein AuthenticationManager zu der TransaktionsID! Methodenaufruf: " + MethodInfo.GetCurrentMethod().Name);
            }

            serverAuthenticationManager.AsyncProcessResponse(sinkStack, message, msg, headers, stream);

            // The transaction is removed only after the response has been handled.
            _serverAuthenticationList.RemoveTransaction(messageEnvelope.TransactionGuid);
        }

        public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers)
        {
            // Returning null lets the channel create the response stream itself.
            return null;
        }

        public IServerChannelSink NextChannelSink
        {
            get
            {
                return _nextChannelSink;
            }
        }

        /// <summary>
        /// Each request carries its envelope in the transport headers; the header entry is removed
        /// while reading it.
        /// </summary>
        public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg, ITransportHeaders requestHeaders, Stream requestStream, out IMessage responseMsg, out ITransportHeaders responseHeaders, out Stream responseStream)
        {
            responseMsg = null;
            responseHeaders = null;
            responseStream = null;

            // Hole die Serverkonfiguration und die Nachricht
            H2MessageEnvelope messageEnvelope = AuthenticationManager.GetMessageFromHeader(requestHeaders);
            H2Message message = messageEnvelope.Message;

            // A manager is shared only within one transaction id; a new id gets a new manager.
            ServerAuthenticationManager serverAuthenticationManager = _serverAuthenticationList.GetServerAuthenticationManager(messageEnvelope.TransactionGuid);
            if (serverAuthenticationManager == null)
            {
                serverAuthenticationManager = new ServerAuthenticationManager(messageEnvelope.TransactionGuid, this, _serverConfiguration);
                _serverAuthenticationList.AddTransaction(messageEnvelope.TransactionGuid, serverAuthenticationManager);
            }

            H2Message outputMessage;
            // The manager runs the state machine and, when the call is allowed, forwards the
            // request to the next sink.
            ServerProcessing result = ServerProcessing.Complete;
            try
            {
                result = serverAuthenticationManager.ProcessMessage(sinkStack, message, requestMsg, requestHeaders, requestStream, out outputMessage, out responseMsg, out responseHeaders, out responseStream);
            }
            finally
            {
                // The transaction is removed and its manager disposed after every request, so none
                // outlives its call; an async call stays in the list for AsyncProcessResponse,
                // which removes it once it has answered.
                if (result != ServerProcessing.Async)
                {
                    _serverAuthenticationList.RemoveTransaction(messageEnvelope.TransactionGuid);
                    serverAuthenticationManager.Dispose();
                }
            }
            
            return result;
        }

        public ServerConfiguration ServerConfiguration
        {
            get
            {
                return _serverConfiguration;
            }
        }

        internal ServerAuthenticationList ServerAuthenticationList
        {
            get
            {
                return _serverAuthenticationList;
            }
        }

        /// <summary>
        /// Drops this sink's references; the list shared by all sinks stays for the others.
        /// </summary>
        public void Dispose()
        {
            _serverAuthenticationList = null;
            _nextChannelSink = null;
            _serverConfiguration = null;
        }
	}
}
