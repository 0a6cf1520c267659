namespace PlmServices2Lib.NativeClasses
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [ServiceContractAttribute(Namespace="urn:omg.org/plm20/services/message", ConfigurationName="PlmServices2Lib.NativeClasses.PLM_message_connection")]
    public interface PLM_message_connection
    {
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        closeResponse1 close(closeRequest1 request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        delete_messagesResponse delete_messages(delete_messagesRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        write_messagesResponse write_messages(write_messagesRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        query_messagesResponse query_messages(query_messagesRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        get_download_URLResponse1 get_download_URL(get_download_URLRequest1 request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        get_upload_URLResponse1 get_upload_URL(get_upload_URLRequest1 request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        get_property_descriptorsResponse1 get_property_descriptors(get_property_descriptorsRequest1 request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        get_propertiesResponse1 get_properties(get_propertiesRequest1 request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        set_propertiesResponse1 set_properties(set_propertiesRequest1 request);
    }
}
