using System;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Base class for a connector client settings (enables, for instance, detail remoting).
    /// </summary>
    public abstract class ConnectorClientBase : MarshalByRefObject, IConnectorClient
    {
        #region Events

        /// <summary>
        /// Event fired, if the client object connected to the HLBAssistant client.
        /// </summary>
        public event EventHandler OnConnectedToHost;

        /// <summary>
        /// Set only through Host, which registers this client with the new host; writing the field
        /// directly would skip registration and both events.
        /// </summary>
        private IConnectorHost _ConnectorHost;

        /// <summary>
        /// Event fired, if the client object connects to the HLBAssistant client.
        /// </summary>
        public event EventHandler OnConnectToHost;

        #endregion

        #region getter and setter

        /// <summary>
        /// Getter and setter for client configuration.
        /// </summary>
        public virtual ConnectionSettings ConnectionSettings
        {
            get { return _ConnectionSettings; }
            set { _ConnectionSettings = value; }
        }

        /// <summary>
        /// Setting the host fires OnConnectToHost, stores the value, registers this client with it,
        /// then fires OnConnectedToHost. Null is accepted and stored, but nothing is registered.
        /// Assigning the same host twice registers the client twice, since there is no equality
        /// check.
        /// </summary>
        public IConnectorHost Host
        {
            get { return _ConnectorHost; }
            set {
                // Handlers of this event still see the previous host in Host, because the field is
                // only replaced on the next line.
                if ( OnConnectToHost != null ) OnConnectToHost( this, new EventArgs() );
                _ConnectorHost = value;
                // Registration happens after the field is set, so a host that calls back into Host
                // during Register already sees itself.
                if ( _ConnectorHost != null ) _ConnectorHost.Register( this );
                // Raised even when the new host is null, so handlers must not assume a registered
                // host.
                if ( OnConnectedToHost != null ) OnConnectedToHost( this, new EventArgs() );
            }
        }

        /// <summary>
        /// No default; ConnectionSettings stays null until a caller assigns it.
        /// </summary>
        private ConnectionSettings _ConnectionSettings;

        #endregion

        #region Abstract methods

        /// <summary>
        /// Name of the connector client.
        /// </summary>
        public abstract string Name{ get; }

        /// <summary>
        /// Resource connector.
        /// </summary>
        public abstract IResourceConnector ResourceConnector{ get; }

        /// <summary>
        /// Cost center Connector.
        /// </summary>
        public abstract ICostCenterConnector CostCenterConnector { get; }

        /// <summary>
        /// Attribute Connector.
        /// </summary>
        public abstract IAttributeConnector AttributeConnector { get; }

        /// <summary>
        /// Business unit connector.
        /// </summary>
        public abstract IBusinessUnitConnector BusinessUnitConnector { get; }

        /// <summary>
        /// Customer resource connector.
        /// </summary>
        public abstract ICustomerResourceConnetor CustomerResourceConnetor { get; }

        /// <summary>
        /// Lifecycle stage connector.
        /// </summary>
        public abstract ILifecycleStageConnector LifecycleStageConnector { get; }

        /// <summary>
        /// Module connector.
        /// </summary>
        public abstract IModuleConnector ModuleConnector { get; }

        /// <summary>
        /// Outcome connector.
        /// </summary>
        public abstract IOutcomeConnector OutcomeConnector { get; }

        /// <summary>
        /// Value bundle type connector.
        /// </summary>
        public abstract IValueBundleTypeConnector ValueBundleTypeConnector { get; }

        #endregion
    }
}
