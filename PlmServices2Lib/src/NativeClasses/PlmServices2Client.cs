using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Xml.Serialization;

namespace PlmServices2Lib.NativeClasses
{
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.ComponentModel;
    using System.Diagnostics;
    

    [GeneratedCode("System.ServiceModel", "3.0.0.0"), ServiceContract(Namespace="urn:omg.org/plm20/services/factory", ConfigurationName="PlmServices2Lib.NativeClasses.PLM_connection_factory")]
    public interface PLM_Services_Proxies
    {
        [OperationContract(Action="", ReplyAction="*"), XmlSerializerFormat, FaultContract(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        get_general_connectionResponse get_general_connection(get_general_connectionRequest request);

        [OperationContract(Action="", ReplyAction="*"), XmlSerializerFormat, FaultContract(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        get_general_connection_properties_descriptorsResponse get_general_connection_properties_descriptors(get_general_connection_properties_descriptorsRequest request);
        
        [OperationContract(Action="", ReplyAction="*"), XmlSerializerFormat, FaultContract(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        get_message_connectionResponse get_message_connection(get_message_connectionRequest request);
        
        [OperationContract(Action="", ReplyAction="*"), XmlSerializerFormat, FaultContract(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        get_message_connection_properties_descriptorsResponse get_message_connection_properties_descriptors(get_message_connection_properties_descriptorsRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "get_properties", WrapperNamespace = "urn:omg.org/plm20/services/parameter", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThrough()]
    public partial class get_propertiesRequest1
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "urn:omg.org/plm20/services/parameter")]
        public PlmServices2Lib.NativeClasses.Session_id session_id;

        [System.ServiceModel.MessageHeaderAttribute(Namespace = "urn:omg.org/plm20/services/parameter")]
        public PlmServices2Lib.NativeClasses.Signature signature;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "urn:omg.org/plm20/services/parameter", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("uids")]
        public string[] uids;

        public get_propertiesRequest1()
        {
        }

        public get_propertiesRequest1(PlmServices2Lib.NativeClasses.Session_id session_id, PlmServices2Lib.NativeClasses.Signature signature, string[] uids)
        {
            this.session_id = session_id;
            this.signature = signature;
            this.uids = uids;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "get_propertiesResponse", WrapperNamespace = "urn:omg.org/plm20/services/parameter", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThrough()]
    public partial class get_propertiesResponse1
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "urn:omg.org/plm20/services/parameter", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("properties")]
        public PlmServices2Lib.NativeClasses.PLM_property[] properties;

        public get_propertiesResponse1()
        {
        }

        public get_propertiesResponse1(PlmServices2Lib.NativeClasses.PLM_property[] properties)
        {
            this.properties = properties;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "set_properties", WrapperNamespace = "urn:omg.org/plm20/services/parameter", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThrough()]
    public partial class set_propertiesRequest1
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "urn:omg.org/plm20/services/parameter")]
        public PlmServices2Lib.NativeClasses.Session_id session_id;

        [System.ServiceModel.MessageHeaderAttribute(Namespace = "urn:omg.org/plm20/services/parameter")]
        public PlmServices2Lib.NativeClasses.Signature signature;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "urn:omg.org/plm20/services/parameter", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("properties")]
        public PlmServices2Lib.NativeClasses.PLM_property[] properties;

        public set_propertiesRequest1()
        {
        }

        public set_propertiesRequest1(PlmServices2Lib.NativeClasses.Session_id session_id, PlmServices2Lib.NativeClasses.Signature signature, PlmServices2Lib.NativeClasses.PLM_property[] properties)
        {
            this.session_id = session_id;
            this.signature = signature;
            this.properties = properties;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "set_propertiesResponse", WrapperNamespace = "urn:omg.org/plm20/services/parameter", IsWrapped = true)]
    [System.Diagnostics.DebuggerStepThrough()]
    public partial class set_propertiesResponse1
    {

        public set_propertiesResponse1()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class PLM_message_connectionClient : System.ServiceModel.ClientBase<PlmServices2Lib.NativeClasses.PLM_message_connection>, PlmServices2Lib.NativeClasses.PLM_message_connection
    {

        public PLM_message_connectionClient()
        {
        }

        public PLM_message_connectionClient(string endpointConfigurationName) :
                    base(endpointConfigurationName)
        {
        }

        public PLM_message_connectionClient(string endpointConfigurationName, string remoteAddress) :
                    base(endpointConfigurationName, remoteAddress)
        {
        }

        public PLM_message_connectionClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                    base(endpointConfigurationName, remoteAddress)
        {
        }

        public PLM_message_connectionClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                    base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PlmServices2Lib.NativeClasses.closeResponse1 PlmServices2Lib.NativeClasses.PLM_message_connection.close(PlmServices2Lib.NativeClasses.closeRequest1 request)
        {
            return base.Channel.close(request);
        }
        
        public void close(PlmServices2Lib.NativeClasses.Session_id session_id, PlmServices2Lib.NativeClasses.Signature signature)
        {
            PlmServices2Lib.NativeClasses.closeRequest1 inValue = new PlmServices2Lib.NativeClasses.closeRequest1();
            inValue.session_id = session_id;
            inValue.signature = signature;
            ((PlmServices2Lib.NativeClasses.PLM_message_connection)(this)).close(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PlmServices2Lib.NativeClasses.delete_messagesResponse PlmServices2Lib.NativeClasses.PLM_message_connection.delete_messages(PlmServices2Lib.NativeClasses.delete_messagesRequest request)
        {
            return base.Channel.delete_messages(request);
        }
        
        public PlmServices2Lib.NativeClasses.PLM_processing_information[] delete_messages(PlmServices2Lib.NativeClasses.Session_id session_id, PlmServices2Lib.NativeClasses.Signature signature, PlmServices2Lib.NativeClasses.PLM_context[] context, bool fill_result_list)
        {
            PlmServices2Lib.NativeClasses.delete_messagesRequest inValue = new PlmServices2Lib.NativeClasses.delete_messagesRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.context = context;
            inValue.fill_result_list = fill_result_list;
            PlmServices2Lib.NativeClasses.delete_messagesResponse retVal = ((PlmServices2Lib.NativeClasses.PLM_message_connection)(this)).delete_messages(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PlmServices2Lib.NativeClasses.write_messagesResponse PlmServices2Lib.NativeClasses.PLM_message_connection.write_messages(PlmServices2Lib.NativeClasses.write_messagesRequest request)
        {
            return base.Channel.write_messages(request);
        }
        
        public PlmServices2Lib.NativeClasses.PLM_processing_information[] write_messages(PlmServices2Lib.NativeClasses.Session_id session_id, PlmServices2Lib.NativeClasses.Signature signature, PlmServices2Lib.NativeClasses.PLM_message[] messages, bool fill_result_list)
        {
            PlmServices2Lib.NativeClasses.write_messagesRequest inValue = new PlmServices2Lib.NativeClasses.write_messagesRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.messages = messages;
            inValue.fill_result_list = fill_result_list;
            PlmServices2Lib.NativeClasses.write_messagesResponse retVal = ((PlmServices2Lib.NativeClasses.PLM_message_connection)(this)).write_messages(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PlmServices2Lib.NativeClasses.query_messagesResponse PlmServices2Lib.NativeClasses.PLM_message_connection.query_messages(PlmServices2Lib.NativeClasses.query_messagesRequest request)
        {
            return base.Channel.query_messages(request);
        }
        
        public PlmServices2Lib.NativeClasses.PLM_message[] query_messages(PlmServices2Lib.NativeClasses.Session_id session_id, PlmServices2Lib.NativeClasses.Signature signature, PlmServices2Lib.NativeClasses.PLM_message_query query)
        {
            PlmServices2Lib.NativeClasses.query_messagesRequest inValue = new PlmServices2Lib.NativeClasses.query_messagesRequest();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.query = query;
            PlmServices2Lib.NativeClasses.query_messagesResponse retVal = ((PlmServices2Lib.NativeClasses.PLM_message_connection)(this)).query_messages(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PlmServices2Lib.NativeClasses.get_download_URLResponse1 PlmServices2Lib.NativeClasses.PLM_message_connection.get_download_URL(PlmServices2Lib.NativeClasses.get_download_URLRequest1 request)
        {
            return base.Channel.get_download_URL(request);
        }
        
        public string get_download_URL(PlmServices2Lib.NativeClasses.Session_id session_id, PlmServices2Lib.NativeClasses.Signature signature, string file_uid)
        {
            PlmServices2Lib.NativeClasses.get_download_URLRequest1 inValue = new PlmServices2Lib.NativeClasses.get_download_URLRequest1();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.file_uid = file_uid;
            PlmServices2Lib.NativeClasses.get_download_URLResponse1 retVal = ((PlmServices2Lib.NativeClasses.PLM_message_connection)(this)).get_download_URL(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PlmServices2Lib.NativeClasses.get_upload_URLResponse1 PlmServices2Lib.NativeClasses.PLM_message_connection.get_upload_URL(PlmServices2Lib.NativeClasses.get_upload_URLRequest1 request)
        {
            return base.Channel.get_upload_URL(request);
        }
        
        public string get_upload_URL(PlmServices2Lib.NativeClasses.Session_id session_id, PlmServices2Lib.NativeClasses.Signature signature, string file_uid)
        {
            PlmServices2Lib.NativeClasses.get_upload_URLRequest1 inValue = new PlmServices2Lib.NativeClasses.get_upload_URLRequest1();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.file_uid = file_uid;
            PlmServices2Lib.NativeClasses.get_upload_URLResponse1 retVal = ((PlmServices2Lib.NativeClasses.PLM_message_connection)(this)).get_upload_URL(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PlmServices2Lib.NativeClasses.get_property_descriptorsResponse1 PlmServices2Lib.NativeClasses.PLM_message_connection.get_property_descriptors(PlmServices2Lib.NativeClasses.get_property_descriptorsRequest1 request)
        {
            return base.Channel.get_property_descriptors(request);
        }
        
        public PlmServices2Lib.NativeClasses.PLM_property_descriptor[] get_property_descriptors(PlmServices2Lib.NativeClasses.Session_id session_id, PlmServices2Lib.NativeClasses.Signature signature)
        {
            PlmServices2Lib.NativeClasses.get_property_descriptorsRequest1 inValue = new PlmServices2Lib.NativeClasses.get_property_descriptorsRequest1();
            inValue.session_id = session_id;
            inValue.signature = signature;
            PlmServices2Lib.NativeClasses.get_property_descriptorsResponse1 retVal = ((PlmServices2Lib.NativeClasses.PLM_message_connection)(this)).get_property_descriptors(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PlmServices2Lib.NativeClasses.get_propertiesResponse1 PlmServices2Lib.NativeClasses.PLM_message_connection.get_properties(PlmServices2Lib.NativeClasses.get_propertiesRequest1 request)
        {
            return base.Channel.get_properties(request);
        }
        
        public PlmServices2Lib.NativeClasses.PLM_property[] get_properties(PlmServices2Lib.NativeClasses.Session_id session_id, PlmServices2Lib.NativeClasses.Signature signature, string[] uids)
        {
            PlmServices2Lib.NativeClasses.get_propertiesRequest1 inValue = new PlmServices2Lib.NativeClasses.get_propertiesRequest1();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.uids = uids;
            PlmServices2Lib.NativeClasses.get_propertiesResponse1 retVal = ((PlmServices2Lib.NativeClasses.PLM_message_connection)(this)).get_properties(inValue);
            return retVal.properties;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PlmServices2Lib.NativeClasses.set_propertiesResponse1 PlmServices2Lib.NativeClasses.PLM_message_connection.set_properties(PlmServices2Lib.NativeClasses.set_propertiesRequest1 request)
        {
            return base.Channel.set_properties(request);
        }
        
        public void set_properties(PlmServices2Lib.NativeClasses.Session_id session_id, PlmServices2Lib.NativeClasses.Signature signature, PlmServices2Lib.NativeClasses.PLM_property[] properties)
        {
            PlmServices2Lib.NativeClasses.set_propertiesRequest1 inValue = new PlmServices2Lib.NativeClasses.set_propertiesRequest1();
            inValue.session_id = session_id;
            inValue.signature = signature;
            inValue.properties = properties;
            ((PlmServices2Lib.NativeClasses.PLM_message_connection)(this)).set_properties(inValue);
        }
    }

    #pragma warning restore 1591
}
