using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Runtime.Remoting;
using Security.Configuration;

namespace Security
{
    /// <summary>
    /// Dieses Sink-Provider-Objekt ist bei der Verwendung des SecuritySinks im Server zu benutzen.
    /// </summary>
    public class SecurityServerChannelSinkProvider : IServerChannelSinkProvider
    {
        private IServerChannelSinkProvider _next;
        private ServerConfiguration _serverConfiguration;


        /// <summary>
        /// The configuration is read once here and handed to each sink created.
        /// </summary>
        public SecurityServerChannelSinkProvider(IDictionary properties, ICollection providerData)
        {
            _serverConfiguration = new ServerConfiguration(properties);
        }

        // Der erste SecuritySink (Server) wird erzeugt
        public IServerChannelSink CreateSink(IChannelReceiver channel)
        {
            // Sink Kette erzeugen und den / die nächsten Sink(s) erzeugen lassen
            // Am Ursprung (Server: Transport-Sink) soll als nächster Sink "null" stehen!
            IServerChannelSink nextSink = null;
            // Server sinks are built from this provider outward, so the result of the next
            // provider becomes this sink's successor.
            if (Next != null)
            {
                nextSink = Next.CreateSink(channel);
            }

            // Der Security-Sink am Server wird erzeugt (SecurityServerChannelSink-Konstruktor)
            return new SecurityServerChannelSink(nextSink, _serverConfiguration);
        }

        /// <summary>
        /// Set by remoting while the provider chain is built.
        /// </summary>
        public IServerChannelSinkProvider Next
        {
            get
            {
                return _next;
            }
            set
            {
                _next = value;
            }
        }

        /// <summary>
        /// This sink adds no channel data.
        /// </summary>
        public void GetChannelData(IChannelDataStore channelData)
        {
        }
	}
}
