namespace PlmServices2Lib.NativeClasses {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_download_URLResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_download_URLResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string @return;
        
        public get_download_URLResponse() {
        }
        
        public get_download_URLResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_upload_URL", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_upload_URLRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public string file_uid;
        
        public get_upload_URLRequest() {
        }
        
        public get_upload_URLRequest(Session_id session_id, Signature signature, string file_uid) {
            this.session_id = session_id;
            this.signature = signature;
            this.file_uid = file_uid;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_upload_URLResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_upload_URLResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string @return;
        
        public get_upload_URLResponse() {
        }
        
        public get_upload_URLResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_export_data_properties_descriptors", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_export_data_properties_descriptorsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        public get_export_data_properties_descriptorsRequest() {
        }
        
        public get_export_data_properties_descriptorsRequest(Session_id session_id, Signature signature) {
            this.session_id = session_id;
            this.signature = signature;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_export_data_properties_descriptorsResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_export_data_properties_descriptorsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return")]
        public PLM_properties_descriptor[] @return;
        
        public get_export_data_properties_descriptorsResponse() {
        }
        
        public get_export_data_properties_descriptorsResponse(PLM_properties_descriptor[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_import_data_properties_descriptors", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_import_data_properties_descriptorsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        public get_import_data_properties_descriptorsRequest() {
        }
        
        public get_import_data_properties_descriptorsRequest(Session_id session_id, Signature signature) {
            this.session_id = session_id;
            this.signature = signature;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_import_data_properties_descriptorsResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_import_data_properties_descriptorsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return")]
        public PLM_properties_descriptor[] @return;
        
        public get_import_data_properties_descriptorsResponse() {
        }
        
        public get_import_data_properties_descriptorsResponse(PLM_properties_descriptor[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_property_descriptors", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_property_descriptorsRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        public get_property_descriptorsRequest() {
        }
        
        public get_property_descriptorsRequest(Session_id session_id, Signature signature) {
            this.session_id = session_id;
            this.signature = signature;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_property_descriptorsResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_property_descriptorsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return")]
        public PLM_property_descriptor[] @return;
        
        public get_property_descriptorsResponse() {
        }
        
        public get_property_descriptorsResponse(PLM_property_descriptor[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_properties", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_propertiesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("uids")]
        public string[] uids;
        
        public get_propertiesRequest() {
        }
        
        public get_propertiesRequest(Session_id session_id, Signature signature, string[] uids) {
            this.session_id = session_id;
            this.signature = signature;
            this.uids = uids;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_propertiesResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_propertiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("properties")]
        public PLM_property[] properties;
        
        public get_propertiesResponse() {
        }
        
        public get_propertiesResponse(PLM_property[] properties) {
            this.properties = properties;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="set_properties", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class set_propertiesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("properties")]
        public PLM_property[] properties;
        
        public set_propertiesRequest() {
        }
        
        public set_propertiesRequest(Session_id session_id, Signature signature, PLM_property[] properties) {
            this.session_id = session_id;
            this.signature = signature;
            this.properties = properties;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="set_propertiesResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class set_propertiesResponse {
        
        public set_propertiesResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PLM_general_connectionClient : System.ServiceModel.ClientBase<PLM_general_connection>, PLM_general_connection {
        
        public PLM_general_connectionClient() {
        }
        
        public PLM_general_connectionClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PLM_general_connectionClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PLM_general_connectionClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PLM_general_connectionClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteResponse PLM_general_connection.delete(deleteRequest request) {
            return base.Channel.delete(request);
        }
        
        public PLM_processing_information[] delete(Session_id session_id, Signature signature, string[] uids) {
            deleteRequest inValue = new deleteRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.uids = uids;
            deleteResponse retVal = ((PLM_general_connection)(this)).delete(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        writeResponse PLM_general_connection.write(writeRequest request) {
            return base.Channel.write(request);
        }
        
        public PLM_processing_information[] write(Session_id session_id, Signature signature, PLM_core_container data, bool fill_result_list) {
            writeRequest inValue = new writeRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.data = data;
            inValue.fill_result_list = fill_result_list;
            writeResponse retVal = ((PLM_general_connection)(this)).write(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        import_dataResponse PLM_general_connection.import_data(import_dataRequest request) {
            return base.Channel.import_data(request);
        }
        
        public PLM_processing_information[] import_data(Session_id session_id, Signature signature, PLM_core_container data, PLM_property[] properties) {
            import_dataRequest inValue = new import_dataRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.data = data;
            inValue.properties = properties;
            import_dataResponse retVal = ((PLM_general_connection)(this)).import_data(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        closeResponse PLM_general_connection.close(closeRequest request) {
            return base.Channel.close(request);
        }
        
        public void close(Session_id session_id, Signature signature) {
            closeRequest inValue = new closeRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            ((PLM_general_connection)(this)).close(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        queryResponse PLM_general_connection.query(queryRequest request) {
            return base.Channel.query(request);
        }
        
        public PLM_core_container query(Session_id session_id, Signature signature, PLM_query query1) {
            queryRequest inValue = new queryRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.query = query1;
            queryResponse retVal = ((PLM_general_connection)(this)).query(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        export_dataResponse PLM_general_connection.export_data(export_dataRequest request) {
            return base.Channel.export_data(request);
        }
        
        public PLM_core_container export_data(Session_id session_id, Signature signature, PLM_query query, PLM_property[] properties) {
            export_dataRequest inValue = new export_dataRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.query = query;
            inValue.properties = properties;
            export_dataResponse retVal = ((PLM_general_connection)(this)).export_data(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_download_URLResponse PLM_general_connection.get_download_URL(get_download_URLRequest request) {
            return base.Channel.get_download_URL(request);
        }
        
        public string get_download_URL(Session_id session_id, Signature signature, string file_uid) {
            get_download_URLRequest inValue = new get_download_URLRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.file_uid = file_uid;
            get_download_URLResponse retVal = ((PLM_general_connection)(this)).get_download_URL(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_upload_URLResponse PLM_general_connection.get_upload_URL(get_upload_URLRequest request) {
            return base.Channel.get_upload_URL(request);
        }
        
        public string get_upload_URL(Session_id session_id, Signature signature, string file_uid) {
            get_upload_URLRequest inValue = new get_upload_URLRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.file_uid = file_uid;
            get_upload_URLResponse retVal = ((PLM_general_connection)(this)).get_upload_URL(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_export_data_properties_descriptorsResponse PLM_general_connection.get_export_data_properties_descriptors(get_export_data_properties_descriptorsRequest request) {
            return base.Channel.get_export_data_properties_descriptors(request);
        }
        
        public PLM_properties_descriptor[] get_export_data_properties_descriptors(Session_id session_id, Signature signature) {
            get_export_data_properties_descriptorsRequest inValue = new get_export_data_properties_descriptorsRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            get_export_data_properties_descriptorsResponse retVal = ((PLM_general_connection)(this)).get_export_data_properties_descriptors(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_import_data_properties_descriptorsResponse PLM_general_connection.get_import_data_properties_descriptors(get_import_data_properties_descriptorsRequest request) {
            return base.Channel.get_import_data_properties_descriptors(request);
        }
        
        public PLM_properties_descriptor[] get_import_data_properties_descriptors(Session_id session_id, Signature signature) {
            get_import_data_properties_descriptorsRequest inValue = new get_import_data_properties_descriptorsRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            get_import_data_properties_descriptorsResponse retVal = ((PLM_general_connection)(this)).get_import_data_properties_descriptors(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_property_descriptorsResponse PLM_general_connection.get_property_descriptors(get_property_descriptorsRequest request) {
            return base.Channel.get_property_descriptors(request);
        }
        
        public PLM_property_descriptor[] get_property_descriptors(Session_id session_id, Signature signature) {
            get_property_descriptorsRequest inValue = new get_property_descriptorsRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            get_property_descriptorsResponse retVal = ((PLM_general_connection)(this)).get_property_descriptors(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_propertiesResponse PLM_general_connection.get_properties(get_propertiesRequest request) {
            return base.Channel.get_properties(request);
        }
        
        public PLM_property[] get_properties(Session_id session_id, Signature signature, string[] uids) {
            get_propertiesRequest inValue = new get_propertiesRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.uids = uids;
            get_propertiesResponse retVal = ((PLM_general_connection)(this)).get_properties(inValue);
            return retVal.properties;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        set_propertiesResponse PLM_general_connection.set_properties(set_propertiesRequest request) {
            return base.Channel.set_properties(request);
        }
        
        public void set_properties(Session_id session_id, Signature signature, PLM_property[] properties) {
            set_propertiesRequest inValue = new set_propertiesRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.properties = properties;
            ((PLM_general_connection)(this)).set_properties(inValue);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_download_URLResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_download_URLResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string @return;
        
        public get_download_URLResponse1() {
        }
        
        public get_download_URLResponse1(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_upload_URL", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_upload_URLRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public string file_uid;
        
        public get_upload_URLRequest1() {
        }
        
        public get_upload_URLRequest1(Session_id session_id, Signature signature, string file_uid) {
            this.session_id = session_id;
            this.signature = signature;
            this.file_uid = file_uid;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_upload_URLResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_upload_URLResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string @return;
        
        public get_upload_URLResponse1() {
        }
        
        public get_upload_URLResponse1(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_property_descriptors", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_property_descriptorsRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        public get_property_descriptorsRequest1() {
        }
        
        public get_property_descriptorsRequest1(Session_id session_id, Signature signature) {
            this.session_id = session_id;
            this.signature = signature;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_property_descriptorsResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_property_descriptorsResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return")]
        public PLM_property_descriptor[] @return;
        
        public get_property_descriptorsResponse1() {
        }
        
        public get_property_descriptorsResponse1(PLM_property_descriptor[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="delete_messages", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class delete_messagesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("context")]
        public PLM_context[] context;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=1)]
        public bool fill_result_list;
        
        public delete_messagesRequest() {
        }
        
        public delete_messagesRequest(Session_id session_id, Signature signature, PLM_context[] context, bool fill_result_list) {
            this.session_id = session_id;
            this.signature = signature;
            this.context = context;
            this.fill_result_list = fill_result_list;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="delete_messagesResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class delete_messagesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return")]
        public PLM_processing_information[] @return;
        
        public delete_messagesResponse() {
        }
        
        public delete_messagesResponse(PLM_processing_information[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="write_messages", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class write_messagesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("messages")]
        public PLM_message[] messages;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=1)]
        public bool fill_result_list;
        
        public write_messagesRequest() {
        }
        
        public write_messagesRequest(Session_id session_id, Signature signature, PLM_message[] messages, bool fill_result_list) {
            this.session_id = session_id;
            this.signature = signature;
            this.messages = messages;
            this.fill_result_list = fill_result_list;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="write_messagesResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class write_messagesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return")]
        public PLM_processing_information[] @return;
        
        public write_messagesResponse() {
        }
        
        public write_messagesResponse(PLM_processing_information[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="close", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class closeRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        public closeRequest1() {
        }
        
        public closeRequest1(Session_id session_id, Signature signature) {
            this.session_id = session_id;
            this.signature = signature;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="closeResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class closeResponse1 {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="query_messages", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class query_messagesRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public PLM_message_query query;
        
        public query_messagesRequest() {
        }
        
        public query_messagesRequest(Session_id session_id, Signature signature, PLM_message_query query) {
            this.session_id = session_id;
            this.signature = signature;
            this.query = query;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="query_messagesResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class query_messagesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return")]
        public PLM_message[] @return;
        
        public query_messagesResponse() {
        }
        
        public query_messagesResponse(PLM_message[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="get_download_URL", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_download_URLRequest1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public string file_uid;
        
        public get_download_URLRequest1() {
        }
        
        public get_download_URLRequest1(Session_id session_id, Signature signature, string file_uid) {
            this.session_id = session_id;
            this.signature = signature;
            this.file_uid = file_uid;
        }
    }
}
