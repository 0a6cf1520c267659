using System;
using System.Collections.Generic;
using System.ServiceModel;
using PlmServices2Lib.NativeClasses;
using PlmServices2Lib.PlmGeneralConnection;

namespace PlmServices2Lib.PlmConnectionFactory.Impl
{
    /// <summary>
    /// Each instance wraps one connection factory client bound to the endpoint given to the
    /// constructor.
    /// </summary>
    class PlmConnectionFactory : IPlmConnectionFactory
    {
        private const string PlmConnectionFactoryRequestProperty_User = "user";
        private const string PlmConnectionFactoryRequestProperty_Password = "password";
        private const string PlmConnectionFactoryRequestProperty_PlmServicesVersion = "PLM_services_version_id";
        private const string PlmConnectionFactoryRequestProperty_PlmServicesVersionValue = "PLMServices2_0";
        private BasicHttpBinding _binding;
        private PLM_connection_factoryClient _connectionFactory;

        
        /// <summary>
        /// Initializes a new instance of the <see cref="PlmConnectionFactory"/> class.
        /// </summary>
        /// <param name="endpointUri">The URI to the PLM connection factory webservice.</param>
        internal PlmConnectionFactory(string endpointUri)
        {
            // The binding is taken once, here, when the client is built, so binding changes made
            // after construction do not reach this client.
            _connectionFactory = new PLM_connection_factoryClient(Binding, new EndpointAddress(endpointUri));
        }

       

        private BasicHttpBinding Binding
        {
            get
            {
                if(_binding == null)
                {
                    // With security mode None, messages carry no transport or message security
                    // unless ConfigureBinding changes the binding.
                    _binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                }
                // This runs on every read, not only when the binding is first created, and it may
                // replace _binding through the ref parameter.
                PlmConnectionFactoryProvider.ConfigureBinding(ref _binding);
                return _binding;
            }
        }



        #region IPlmConnectionFactory Members
        
        /// <summary>
        /// Opens a general connection to the PLM system.
        /// </summary>
        /// <param name="paramList">Extra parameters to open the connection.</param>
        /// <returns>An instance of <see cref="IPlmGeneralConnection"/>.</returns>
        public IPlmGeneralConnection GetGeneralConnection(IDictionary<string, string> paramList)
        {

            if (paramList == null)
            {
                throw new ArgumentNullException("paramList");
            }

            // The array matches the dictionary's count and is filled in its enumeration order. An
            // empty dictionary sends an empty property array.
            PLM_property[] plmProperties = new PLM_property[paramList.Count];
            PLM_property plmProperty;
            int i = 0;
            foreach(KeyValuePair<string, string> pair in paramList)
            {
                plmProperty = new PLM_property();
                plmProperty.Name = pair.Key;
                plmProperty.Value = pair.Value;
                plmProperties[i] = plmProperty;
                i++;
            }
            // Every call asks the service for a new session, and nothing is cached here.
            PlmSession currentSession = new PlmSession(_connectionFactory.get_general_connection(plmProperties));
            return new PlmGeneralConnection.Impl.PlmGeneralConnection(currentSession);
        }

                    
        /// <summary>
        /// Opens a general connection to the PLM system.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <returns>An instance of <see cref="IPlmGeneralConnection"/>.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="password"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">If <paramref name="username"/> is <c>null</c> or empty.</exception>
        public IPlmGeneralConnection GetGeneralConnection(string username, string password)
        {
            //Evaluate parameters
            if(string.IsNullOrEmpty(username))
            {
                // A null or empty user name is rejected. An empty password is still accepted,
                // because only null is checked below.
                throw new ArgumentException(PlmServices2Lib.Properties.Resources.PlmConnectionFactory_ArgumentExceptionUsername);
            }
            if(password == null)
            {
                throw new ArgumentNullException(PlmConnectionFactoryRequestProperty_Password);
            }

            IDictionary<string, string> paramList = new Dictionary<string, string>();
            // These keys become the property names sent to the service, so they must match what
            // the service expects.
            paramList.Add(PlmConnectionFactoryRequestProperty_User, username);
            paramList.Add(PlmConnectionFactoryRequestProperty_Password, password);
            return GetGeneralConnection(paramList);
        }

        
        /// <summary>
        /// Gets the general connections properties descriptors.
        /// </summary>
        public IPlmPropertiesDescriptor[] GetGeneralConnectionPropertiesDescriptors()
        {
            // ConvertArray reads Length, so a null result from the service throws
            // NullReferenceException.
            PLM_properties_descriptor[] plmPropertiesDescriptors = _connectionFactory.get_general_connection_properties_descriptors();
            return PlmPropertiesDescriptor.ConvertArray(plmPropertiesDescriptors);
        }
        #endregion
    }
}
