namespace PlmServices2Lib.NativeClasses
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;

    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [ServiceContractAttribute(Namespace="urn:omg.org/plm20/services/general", ConfigurationName="PlmServices2Lib.NativeClasses.PLM_general_connection")]
    public interface PLM_general_connection
    {
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        deleteResponse delete(deleteRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        writeResponse write(writeRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        import_dataResponse import_data(import_dataRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        closeResponse close(closeRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        queryResponse query(queryRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        export_dataResponse export_data(export_dataRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        get_download_URLResponse get_download_URL(get_download_URLRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        get_upload_URLResponse get_upload_URL(get_upload_URLRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        get_export_data_properties_descriptorsResponse get_export_data_properties_descriptors(get_export_data_properties_descriptorsRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        get_import_data_properties_descriptorsResponse get_import_data_properties_descriptors(get_import_data_properties_descriptorsRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        get_property_descriptorsResponse get_property_descriptors(get_property_descriptorsRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        get_propertiesResponse get_properties(get_propertiesRequest request);
        
        [OperationContractAttribute(Action="", ReplyAction="*")]
        [FaultContractAttribute(typeof(PLM_exception), Action="", Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
        [XmlSerializerFormatAttribute()]
        set_propertiesResponse set_properties(set_propertiesRequest request);
    }
}
