/*
 * Holds one process-wide set of connector objects and connection settings, which wizard states and
 * the settings page read and write through ConnectorHost.Instance. A connector client hands its
 * nine connectors over in one step through Register. The settings page stores ConnectionSettings
 * when changes are applied. Any connector may be null, and states such as CreateResourcesState
 * test their connector for null and skip their step when it is.
 */
using HLBAssistant.Interfaces;

namespace HLBAssistant.BusinessLogic
{
    /// <summary>
    /// Implementierung des Interfaceses IConnectorHost
    /// </summary>
    public class ConnectorHost : IConnectorHost
    {
        /// <summary>
        /// Eigene Instanz.
        /// </summary>
        private static ConnectorHost _Instance = null;

        /// <summary>
        /// One slot per connector kind. Each stays null until Register or a setter fills it, and
        /// null is how callers learn that no such connector exists.
        /// </summary>
        private IAttributeConnector _AttributeConnector;
        private IBusinessUnitConnector _BusinessUnitConnector;
        private ICostCenterConnector _CostCenterConnector;
        private ICustomerResourceConnetor _CustomerResourceConnetor;
        private ILifecycleStageConnector _LifecycleStageConnector;
        private IModuleConnector _ModuleConnector;
        private IOutcomeConnector _OutcomeConnector;
        private IResourceConnector _ResourceConnector;
        private IValueBundleTypeConnector _ValueBundleTypeConnector;

        /// <summary>
        /// Set by ContentSettings.ApplyChanges and null until the settings are first applied.
        /// </summary>
        ConnectionSettings _ConnectionSettings;

        /// <summary>
        /// Privater Konstruktor, weil es eine Singleton ist.
        /// </summary>
        private ConnectorHost()
        {
        }

        /// <summary>
        /// Statische Eigenschaft die das einzige Objekt in dieser Klasse zurückgibt.
        /// </summary>
        public static ConnectorHost Instance
        {
            get
            {
                // The first read of Instance builds the object, and every later read returns that
                // same one.
                if (_Instance == null)
                {
                    _Instance = new ConnectorHost();
                }
                return _Instance;
            }
        }

        public IAttributeConnector AttributeConnector
        {
            get { return _AttributeConnector; }
            set { _AttributeConnector = value; }
        }

        public IBusinessUnitConnector BusinessUnitConnector
        {
            get { return _BusinessUnitConnector; }
            set { _BusinessUnitConnector = value; }
        }

        public ICostCenterConnector CostCenterConnector
        {
            get { return _CostCenterConnector; }
            set { _CostCenterConnector = value; }
        }

        public ICustomerResourceConnetor CustomerResourceConnetor
        {
            get { return _CustomerResourceConnetor; }
            set { _CustomerResourceConnetor = value; }
        }

        public ILifecycleStageConnector LifecycleStageConnector
        {
            get { return _LifecycleStageConnector; }
            set { _LifecycleStageConnector = value; }
        }

        public IModuleConnector ModuleConnector
        {
            get { return _ModuleConnector; }
            set { _ModuleConnector = value; }
        }

        public IOutcomeConnector OutcomeConnector
        {
            get { return _OutcomeConnector; }
            set { _OutcomeConnector = value; }
        }

        public IResourceConnector ResourceConnector
        {
            get { return _ResourceConnector; }
            set { _ResourceConnector = value; }
        }

        public IValueBundleTypeConnector ValueBundleTypeConnector
        {
            get { return _ValueBundleTypeConnector; }
            set { _ValueBundleTypeConnector = value; }
        }

        /// <summary>
        /// Copies all nine connectors from the client and overwrites each slot. A client whose
        /// property is null therefore clears that slot even if an earlier client had filled it.
        /// </summary>
        public bool Register(IConnectorClient client)
        {
            // A null client leaves the current connectors untouched.
            if (client != null)
            {
                this.AttributeConnector = client.AttributeConnector;
                this.BusinessUnitConnector = client.BusinessUnitConnector;
                this.CostCenterConnector = client.CostCenterConnector;
                this.CustomerResourceConnetor = client.CustomerResourceConnetor;
                this.LifecycleStageConnector = client.LifecycleStageConnector;
                this.ModuleConnector = client.ModuleConnector;
                this.OutcomeConnector = client.OutcomeConnector;
                this.ResourceConnector = client.ResourceConnector;
                this.ValueBundleTypeConnector = client.ValueBundleTypeConnector;
            }

            // The result is true in both branches, so callers cannot use it to tell a null client
            // from a registered one.
            return true;
        }

        public ConnectionSettings ConnectionSettings
        {
            get { return _ConnectionSettings; }
            set { _ConnectionSettings = value; }
        }
    }
}
