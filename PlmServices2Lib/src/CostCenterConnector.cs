using System.Collections.Generic;
using System.Threading;
using HLBAssistant.Interfaces;
using HlbLanguage;
using PlmServices2Lib.PlmGeneralConnection;
using PlmServices2Lib.NativeClasses;
using PlmServices2Lib.PlmConnectionFactory;

namespace PlmServices2Lib
{
    class CostCenterConnector : ICostCenterConnector
    {
        private IConnectorClient _ConnectorClient;

        public CostCenterConnector(IConnectorClient client)
        {
            _ConnectorClient = client;
        }

        #region ICostCenterConnector Members

        /// <summary>
        /// Gets the cost center list.
        /// </summary>
        /// <returns>Returns a collection of <see cref="CostCenter"/> objects</returns>
        public ICollection<CostCenter> GetCostCenterList()
        {
            ICollection<CostCenter> CostCenterList = new List<CostCenter>();
            // Mono's WCF client hands the end of each call to the caller's SynchronizationContext and
            // waits for it: on the wizard's UI thread that wait would never end, so the calls run without it
            // (given back on every exit, also when a call throws).
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                if (_ConnectorClient != null && _ConnectorClient.Host != null && _ConnectorClient.Host.ConnectionSettings != null)
                {
                    //Get properties of the connection
                    string url = _ConnectorClient.Host.ConnectionSettings.Url;
                    string username = _ConnectorClient.Host.ConnectionSettings.Username;
                    string password = _ConnectorClient.Host.ConnectionSettings.Password;
                    //Initialize a connection factory
                    IPlmConnectionFactory connFactory = PlmConnectionFactoryProvider.GetPlmConnectionFactory(url);
                    //Get the descriptors for no use but test in order to establish a connection with the webserivce
                    IPlmPropertiesDescriptor[] plmPropertiesDescriptors = connFactory.GetGeneralConnectionPropertiesDescriptors();
                    //Start a general connection and get the list
                    IPlmGeneralConnection instance = connFactory.GetGeneralConnection(username, password);
                    PLM_query query = new Item_selection_query();
                    PLM_container container = instance.Query(query) as PLM_container;
                    if (container != null && container.Item != null)
                    {
                        //Iterate all the found items and them to the list as CostCenter classes
                        foreach (Item item in container.Item)
                        {
                            CostCenter costCenter = new CostCenter();
                            costCenter.Name = TranslatableProperty.CreateTranslatablePropertyWithCurrentCulture(item.Name.Value);
                            CostCenterList.Add(costCenter);
                        }
                    }
                    //Close the general connection
                    instance.Close();
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
            return CostCenterList;
        }



        #endregion
    }
}
