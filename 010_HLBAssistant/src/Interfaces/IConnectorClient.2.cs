using System;

namespace HLBAssistant.Interfaces
{
    /// <summary>
    /// Interface für dynamische Verbindung zwischen dem Modul und einem Verbindungsmodul.
    /// </summary>
    public interface IConnectorClient
    {
        /// <summary>
        /// Eigenschaft zur Bezeichnung des Plugins (Addins)
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Verbindung zum Connector-Host über die Instanzeigenschaft "Instance"
        /// </summary>
        IConnectorHost Host { get; set; }

        /// <summary>
        /// Verbindung zum Ressouren-Connector (Lizenzen)
        /// </summary>
        IResourceConnector ResourceConnector { get; }

        /// <summary>
        /// Verbindung zum Kostenstellen-Connector
        /// </summary>
        ICostCenterConnector CostCenterConnector { get; }

        /// <summary>
        /// Verbindung zum Attribute-Connector
        /// </summary>
        IAttributeConnector AttributeConnector { get; }

        /// <summary>
        /// Verbindung zum BusinessUnit-Connector (Organisationseinheiten)
        /// </summary>
        IBusinessUnitConnector BusinessUnitConnector { get; }

        /// <summary>
        /// Verbindung zum Customer-Ressource-Connector
        /// </summary>
        ICustomerResourceConnetor CustomerResourceConnetor { get; }

        /// <summary>
        /// Verbindung zum Product-Liefercyle-Stage-Connector (Lebenzyklus PL-Projekte)
        /// </summary>
        ILifecycleStageConnector LifecycleStageConnector { get; }

        /// <summary>
        /// Verbindung zum Modul-Connector
        /// </summary>
        IModuleConnector ModuleConnector { get; }

        /// <summary>
        /// Verbindung zum Outcome-Connector
        /// </summary>
        IOutcomeConnector OutcomeConnector { get; }

        /// <summary>
        /// Verbindung zur Value-Bundler-Type-Connector (Leistungen)
        /// </summary>
        IValueBundleTypeConnector ValueBundleTypeConnector { get; }

    }
}
