using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Runtime.Remoting;
using Security.Configuration;

namespace Security
{
    /// <summary>
    /// Dieses Sink-Provider-Objekt ist bei der Verwendung des SecuritySinks vom Client
    /// zu benutzen und bildet den Anfang der Sinkkette.
    /// </summary>
    public class SecurityClientChannelSinkProvider : IClientChannelSinkProvider
    {
        /// <summary>
        /// The provider after this one, set by remoting when the chain is built.
        /// </summary>
        private IClientChannelSinkProvider _next;
        private ClientConfiguration _clientConfiguration;


        /// <summary>
        /// Reads the client settings once; every sink created later shares this configuration.
        /// </summary>
        public SecurityClientChannelSinkProvider(IDictionary properties, ICollection providerData)
        {
            _clientConfiguration = new ClientConfiguration(properties);
        }

        // Der erste SecuritySink (Client) wird erzeugt
        public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
        {
            // Stays null when this provider is last in the chain.
            IClientChannelSink nextSink = null;
            // In Kette von Sinks aufrücken und den nächsten Sink auch erzeugen (lassen)
            if (_next != null)
            {
                nextSink = _next.CreateSink(channel, url, remoteChannelData);

                // If the next provider cannot build a sink for this url, neither does this one, so
                // no partial chain is created.
                if (nextSink == null)
                {
                    return null;
                }
            }

            // Der Security-Sink am Client wird erzeugt (SecurityClientChannelSink-Konstruktor)
            return new SecurityClientChannelSink(nextSink, _clientConfiguration);
        }

        /// <summary>
        /// Set by remoting while the provider chain is built.
        /// </summary>
        public IClientChannelSinkProvider Next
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
        /// The configuration shared by every sink this provider creates.
        /// </summary>
        public ClientConfiguration ClientConfiguration
        {
            get
            {
                return _clientConfiguration;
            }
        }
	}
}
