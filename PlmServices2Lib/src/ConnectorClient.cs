using HLBAssistant.Interfaces;

namespace PlmServices2Lib
{
    /// <summary>
    /// Implementation of the external tools connector
    /// </summary>
    public class ConnectorClient : ConnectorClientBase
    {
        private IConnectorHost _ConnectorHost;

        private ConnectionSettings _ConnectionSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorClient"/> class.
        /// </summary>
        public ConnectorClient()
        {
     
        }

        /// <summary>
        /// Gets the name of the connector.
        /// </summary>
        /// <value>The name.</value>
        public override string Name
        {
            get { return "PlmServices2Lib"; }
        }

        #region Connectors
        /// <summary>
        /// Gets the resource connector.
        /// </summary>
        /// <value>The resource connector.</value>
        public override IResourceConnector ResourceConnector
        {
            // Each read of this property builds a new ResourceConnector around this client, so two
            // reads never return the same instance.
            get { return new ResourceConnector(this); }
        }

        /// <summary>
        /// Gets the cost center connector.
        /// </summary>
        /// <value>The cost center connector.</value>
        public override ICostCenterConnector CostCenterConnector
        {
            // Each read builds a new CostCenterConnector around this client, so two reads never
            // return the same instance.
            get { return new CostCenterConnector(this); }
        }

        /// <summary>
        /// Gets the attribute connector.
        /// </summary>
        /// <value>The attribute connector.</value>
        public override IAttributeConnector AttributeConnector
        {
            // This connector is returned as null, so callers must check for null before using it.
            get { return null; }
        }

        /// <summary>
        /// Gets the business unit connector.
        /// </summary>
        /// <value>The business unit connector.</value>
        public override IBusinessUnitConnector BusinessUnitConnector
        {
            // Returned as null; callers must check before use.
            get { return null; }
        }

        /// <summary>
        /// Gets the customer resource connetor.
        /// </summary>
        /// <value>The customer resource connetor.</value>
        public override ICustomerResourceConnetor CustomerResourceConnetor
        {
            // Returned as null; callers must check before use.
            get { return null; }
        }

        /// <summary>
        /// Gets the lifecycle stage connector.
        /// </summary>
        /// <value>The lifecycle stage connector.</value>
        public override ILifecycleStageConnector LifecycleStageConnector
        {
            // Returned as null; callers must check before use.
            get { return null; }
        }

        /// <summary>
        /// Gets the module connector.
        /// </summary>
        /// <value>The module connector.</value>
        public override IModuleConnector ModuleConnector
        {
            // Returned as null; callers must check before use.
            get { return null; }
        }

        /// <summary>
        /// Gets the outcome connector.
        /// </summary>
        /// <value>The outcome connector.</value>
        public override IOutcomeConnector OutcomeConnector
        {
            // Returned as null; callers must check before use.
            get { return null; }
        }


        /// <summary>
        /// Gets the value bundle type connector.
        /// </summary>
        /// <value>The value bundle type connector.</value>
        public override IValueBundleTypeConnector ValueBundleTypeConnector
        {
            // Returned as null; callers must check before use.
            get { return null; }
        }


        #endregion
    }
}
#pragma warning restore 1591
