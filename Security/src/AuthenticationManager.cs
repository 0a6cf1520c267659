using System;
using System.Runtime.Remoting.Channels;
using Security.Messages;
using Security.Exceptions;

namespace Security
{
    /// <summary>
    /// Dies ist die Basisklasse die sämtliche Methoden tätigt, die unabhängig von client-
    /// oder serherseitiger Authentifizierung sind.
    /// </summary>
    public abstract class AuthenticationManager : IDisposable
    {
        // Der "dispose"-Status...
        private bool _disposed = false;


        /// <summary>
        /// Shared base of the client and server managers.
        /// </summary>
        public AuthenticationManager()
        { }

        ~AuthenticationManager()
        {
            Dispose(false);
        }

        /// <summary>
        /// Subclasses extend this and call the base.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Liest die in den Header geschriebene Message-Nachricht aus, deserialisiert sie und gibt die H2Message-Nachricht zurück.
        internal static H2MessageEnvelope GetMessageFromHeader(ITransportHeaders headers)
        {
            // Hole den Inhalt der Nachricht als eine Serialisierte Zeichenkette
            String serializedMessage = (String)headers["SecuritySinkMessage"];

            // A missing entry means the matching sink is not installed on the other side.
            if (serializedMessage == null)
            {
                throw new SecuritySinkMessageHeaderException();
            }

            // Deserialisiere die Zeichenkette
            H2MessageEnvelope messageEnvelope = H2MessageEnvelope.StringToMessageEnvelope(serializedMessage);

            // Diese Zeile muss unbedingt noch vor der Rückgabe der H2Message geschehen, damit keine Daten mehr im Header sind!
            headers["SecuritySinkMessage"] = null;

            // Gebe Nachricht zurück
            return messageEnvelope;
        }

        // Schreibt eine Message-Nachricht (schon serialisiert) in den Header.
        internal static void AddMessageToHeader(Guid transactionGuid, H2Message message, ITransportHeaders headers)
        {
            // The envelope is built even if headers is null, but then it is not written.
            H2MessageEnvelope messageEnvelope = new H2MessageEnvelope(transactionGuid, message);

            if (headers != null)
            {
                // Serialisiere die Message-Nachricht und lege sie in den Header
                headers["SecuritySinkMessage"] = H2MessageEnvelope.MessageEnvelopeToString(messageEnvelope);
            }
        }
    }
}
