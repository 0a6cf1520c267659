/*
 * Holds one open PLM general connection. It takes the session that
 * PlmConnectionFactory.GetGeneralConnection obtained, points a WCF client at that session's
 * location, and sends the session id with its own calls. Close ends both the server session and
 * the client and then clears them, after which Connected is false and both Close and Query throw
 * ConnectionClosedException. Query, GetProperties and SetProperties send the stored session id
 * with no signature. The other methods pass caller-supplied arguments or whole request messages
 * straight to the client.
 */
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

        /// <summary>
        /// Built once from session.Id and reused for every call that does not take a session id
        /// from its caller.
        /// </summary>
        private Session_id _SessionId;

        private BasicHttpBinding _binding;

        internal PlmGeneralConnection(IPlmSession session)
        {
            _CurrentSession = session;
            _SessionId = new Session_id();
            _SessionId.Value = session.Id;
            // The endpoint is the session's Location, not the factory's URI, so calls go wherever
            // the factory's reply placed the session.
            _GeneralConnection = new PLM_general_connectionClient(Binding, new EndpointAddress(session.Location));
        }

        /// <summary>
        /// Creates an unsecured BasicHttpBinding on first use and runs
        /// PlmConnectionFactoryProvider.ConfigureBinding on every read, the same way the factory
        /// configures its own binding.
        /// </summary>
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
                // Becomes false only when Close clears both fields; no call to the service is made
                // to check it.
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
            // The service-side close must go first, while the client channel is still open. The
            // signature is sent as null.
            _GeneralConnection.close(_SessionId, null);
            // Closes the WCF client itself. The fields are cleared after this, so a second Close
            // throws ConnectionClosedException instead of calling the service again.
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
            // The null check comes before the connection check, so a null query throws
            // ArgumentNullException even on a closed connection.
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

        public PLM_processing_information[] Delete(Session_id session_id, Signature signature, string[] uids)
        {
            return _GeneralConnection.delete(session_id, signature, uids);
        }

        public PLM_processing_information[] Write(Session_id session_id, Signature signature, PLM_core_container data, bool fill_result_list)
        {
            return _GeneralConnection.write(session_id, signature, data, fill_result_list);
        }

        public PLM_processing_information[] ImportData(Session_id session_id, Signature signature, PLM_core_container data, PLM_property[] properties)
        {
            return _GeneralConnection.import_data(session_id, signature, data, properties);
        }

        public export_dataResponse ExportData(export_dataRequest request)
        {
            // The cast calls the operation through the PLM_general_connection interface, which
            // takes and returns the full request and response messages; the four methods below
            // work the same way.
            return ((PLM_general_connection)_GeneralConnection).export_data(request);
        }

        public get_download_URLResponse GetDownloadUrl(get_download_URLRequest request)
        {
            return ((PLM_general_connection)_GeneralConnection).get_download_URL(request);
        }

        public get_upload_URLResponse GetUploadUrl(get_upload_URLRequest request)
        {
            return ((PLM_general_connection)_GeneralConnection).get_upload_URL(request);
        }

        public get_export_data_properties_descriptorsResponse GetExportDataPropertiesDescriptors(get_export_data_properties_descriptorsRequest request)
        {
            return ((PLM_general_connection)_GeneralConnection).get_export_data_properties_descriptors(request);
        }

        public get_import_data_properties_descriptorsResponse GetImportDataPropertiesDescriptors(get_import_data_properties_descriptorsRequest request)
        {
            return ((PLM_general_connection)_GeneralConnection).get_import_data_properties_descriptors(request);
        }

        public get_property_descriptorsResponse GetPropertyDescriptors(get_property_descriptorsRequest request)
        {
            return ((PLM_general_connection)_GeneralConnection).get_property_descriptors(request);
        }
        #endregion
    }
}
