using PlmServices2Lib.NativeClasses;
using PlmServices2Lib.PlmConnectionFactory;
using System.ServiceModel;
using System;


namespace PlmServices2Lib.PlmGeneralConnection.Impl
{
    class PlmGeneralConnection : IPlmGeneralConnection
    {
        private PLM_general_connectionClient _GeneralConnection;

        private IPlmSession _CurrentSession;

        private Session_id _SessionId;

        private BasicHttpBinding _binding;

        internal PlmGeneralConnection(IPlmSession session)
        {
            _CurrentSession = session;
            _SessionId = new Session_id();
            _SessionId.Value = session.Id;
            _GeneralConnection = new PLM_general_connectionClient(Binding, new EndpointAddress(session.Location));
        }

        private BasicHttpBinding Binding
        {
            get
            {
                if (_binding == null)
                {
                    _binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
                }
                PlmConnectionFactoryProvider.ConfigureBinding(ref _binding);
                return _binding;
            }
        }

        public bool Connected
        {
            get
            {
                return _CurrentSession != null && _GeneralConnection != null;
            }
        }

        public IPlmSession CurrentSession
        {
            get { return _CurrentSession; }
        }

        #region IPlmGeneralConnection Members

        /// <summary>
        /// Closes the general connection.
        /// </summary>
        public void Close()
        {
            if(!Connected)
            {
                throw new ConnectionClosedException(PlmServices2Lib.Properties.Resources.ConnectionClosedException_ConnectionAlreadyClosed);
            }
            _GeneralConnection.close(_SessionId, null);
            _GeneralConnection.Close();
            _CurrentSession = null;
            _GeneralConnection = null;
        }

        /// <summary>
        /// Queries the PLM system with the specified query.
        /// </summary>
        /// <param name="query">The query.</param>
        public PLM_core_container Query(PLM_query query)
        {
            if(query == null)
            {
                throw new ArgumentNullException("query");
            }
            if (!Connected)
            {
                throw new ConnectionClosedException(PlmServices2Lib.Properties.Resources.ConnectionClosedException_ConnectionAlreadyClosed);
            }
            return _GeneralConnection.query(_SessionId, null, query);
        }

        public IPlmProperty[] GetProperties(string[] uids)
        {
            if(uids == null)
            {
                throw new ArgumentNullException("uids");
            }
            return PlmProperty.ConvertArray(_GeneralConnection.get_properties(_SessionId, null, uids));
        }

        public void SetProperties(PLM_property[] properties)
        {
            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }
            _GeneralConnection.set_properties(_SessionId, null, properties);
        }
        #endregion
    }
}
