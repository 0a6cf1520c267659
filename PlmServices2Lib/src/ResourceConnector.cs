using System.Collections.Generic;
using System.Threading;

using HlbLanguage;
using HLBAssistant.Interfaces;
using PlmServices2Lib.PlmGeneralConnection;
using PlmServices2Lib.NativeClasses;
using PlmServices2Lib.PlmConnectionFactory;

namespace PlmServices2Lib
{
    class ResourceConnector : IResourceConnector
    {

        private IConnectorClient _ConnectorClient;

        public ResourceConnector(IConnectorClient client)
        {
            _ConnectorClient = client;
        }

        #region IResourceConnector Members

        /// <summary>
        /// Gets the resource list.
        /// </summary>
        /// <returns>Returns a collection of <see cref="Resource"/> objects</returns>
        public ICollection<Resource> GetResourceList()
        {
            ICollection<Resource> ResourceList = new List<Resource>();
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
                        //Iterate all the found items and them to the list as Resource classes
                        foreach (Item item in container.Item)
                        {
                            Resource resource = new Resource();
                            resource.Name = TranslatableProperty.CreateTranslatablePropertyWithCurrentCulture(item.Name.Value);
                            ResourceList.Add(resource);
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
            return ResourceList;
        }
        #endregion
    }
}
