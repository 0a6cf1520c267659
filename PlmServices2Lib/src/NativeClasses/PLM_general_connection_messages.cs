// Hand-written stand-ins for the message contracts of the general connection that the
// generated files of this folder name but do not hold; fields as the generated clients use them.

namespace PlmServices2Lib.NativeClasses {
    using System.ServiceModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Session id and signature travel as SOAP headers, not in the body; every request contract in
    /// this file follows that split.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="delete", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class deleteRequest {
        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;

        /// <summary>
        /// Signature declares no members, so this header carries no content of its own.
        /// </summary>
        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;

        /// <summary>
        /// Each uid becomes its own uids element, with no enclosing array element.
        /// </summary>
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [XmlElement("uids")]
        public string[] uids;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="deleteResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class deleteResponse {
        /// <summary>
        /// One return element per processing information entry, read into this array.
        /// </summary>
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [XmlElement("return")]
        public PLM_processing_information[] @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="write", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class writeRequest {
        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;

        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;

        /// <summary>
        /// Order fixes the body sequence: data comes before fill_result_list, and a receiver that
        /// follows the schema expects exactly that.
        /// </summary>
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public PLM_core_container data;

        /// <summary>
        /// A bool is a value type, so it is always sent; leaving it unset sends false.
        /// </summary>
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=1)]
        public bool fill_result_list;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="writeResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class writeResponse {
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [XmlElement("return")]
        public PLM_processing_information[] @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="import_data", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class import_dataRequest {
        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;

        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;

        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public PLM_core_container data;

        /// <summary>
        /// Properties follow data in the body, as repeated properties elements.
        /// </summary>
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=1)]
        [XmlElement("properties")]
        public PLM_property[] properties;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="import_dataResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class import_dataResponse {
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [XmlElement("return")]
        public PLM_processing_information[] @return;
    }

    /// <summary>
    /// Only headers: the body holds just the empty close wrapper.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="close", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class closeRequest {
        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;

        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;
    }

    /// <summary>
    /// No members; a reply is expected to be only the empty closeResponse wrapper.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="closeResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class closeResponse {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="query", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class queryRequest {
        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;

        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;

        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public PLM_query query;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="queryResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class queryResponse {
        /// <summary>
        /// Query results come back as one core container under a single return element.
        /// </summary>
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public PLM_core_container @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="export_data", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class export_dataRequest {
        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;

        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;

        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public PLM_query query;

        /// <summary>
        /// Order 1 places the properties after the query element.
        /// </summary>
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=1)]
        [XmlElement("properties")]
        public PLM_property[] properties;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="export_dataResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class export_dataResponse {
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public PLM_core_container @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="get_download_URL", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_download_URLRequest {
        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Session_id session_id;

        [MessageHeader(Namespace="urn:omg.org/plm20/services/parameter")]
        public Signature signature;

        /// <summary>
        /// The file is named by its uid as a single string element.
        /// </summary>
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public string file_uid;
    }
}
