using System;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Base class for a connector client settings (enables, for instance, detail remoting).
    /// </summary>
    public interface IConnectorClient
    {
        /// <summary>
        /// Eigenschaft zur Bezeichnung des Plugins (Addins)
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Resource connector.
        /// </summary>
        IResourceConnector ResourceConnector { get; }
        /// <summary>
        /// Cost center connector.
        /// </summary>
        ICostCenterConnector CostCenterConnector { get; }
        /// <summary>
        /// Sttribute connector.
        /// </summary>
        IAttributeConnector AttributeConnector{get;}

        /// <summary>
        /// Getter and setter for client configuration.
        /// </summary>
        ConnectionSettings ConnectionSettings { get; set; }

        /// <summary>
        /// Connect the client with the HLBAssistant host.
        /// </summary>
        IConnectorHost Host { get; set; }

        /// <summary>
        /// Business unit connector.
        /// </summary>
        IBusinessUnitConnector BusinessUnitConnector { get; }

        /// <summary>
        /// Customer resource connector.
        /// </summary>
        ICustomerResourceConnetor CustomerResourceConnetor { get; }

        /// <summary>
        /// Lifecycle stage connector.
        /// </summary>
        ILifecycleStageConnector LifecycleStageConnector { get; }

        /// <summary>
        /// Module connector.
        /// </summary>
        IModuleConnector ModuleConnector { get; }

        /// <summary>
        /// Outcome connector.
        /// </summary>
        IOutcomeConnector OutcomeConnector { get; }

        /// <summary>
        /// Value bundle type connector.
        /// </summary>
        IValueBundleTypeConnector ValueBundleTypeConnector { get; }
    }
}
