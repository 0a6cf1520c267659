// Hand-written stand-ins for the client and the message contracts of the connection factory
// that the generated files of this folder name but do not hold; fields as the generated clients
// use them.

namespace PlmServices2Lib.NativeClasses {
    using System.ServiceModel;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="get_general_connection", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_general_connectionRequest {
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [XmlElement("properties")]
        public PLM_property[] properties;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="get_general_connectionResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_general_connectionResponse {
        /// <summary>
        /// The @ lets the keyword serve as the field name; the body element is named return.
        /// </summary>
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public PLM_session @return;
    }

    /// <summary>
    /// No body members: the request is only the empty wrapper element.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="get_general_connection_properties_descriptors", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_general_connection_properties_descriptorsRequest {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="get_general_connection_properties_descriptorsResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_general_connection_properties_descriptorsResponse {
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [XmlElement("return")]
        public PLM_properties_descriptor[] @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="get_message_connection", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_message_connectionRequest {
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [XmlElement("properties")]
        public PLM_property[] properties;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="get_message_connectionResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_message_connectionResponse {
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        public PLM_session @return;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="get_message_connection_properties_descriptors", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_message_connection_properties_descriptorsRequest {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(WrapperName="get_message_connection_properties_descriptorsResponse", WrapperNamespace="urn:omg.org/plm20/services/parameter", IsWrapped=true)]
    public class get_message_connection_properties_descriptorsResponse {
        [MessageBodyMember(Namespace="urn:omg.org/plm20/services/parameter", Order=0)]
        [XmlElement("return")]
        public PLM_properties_descriptor[] @return;
    }

    /// <summary>
    /// Message-contract operations are implemented explicitly against the channel; the general
    /// connection ones also get public wrappers that take and return plain values.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PLM_connection_factoryClient : ClientBase<PLM_Services_Proxies>, PLM_Services_Proxies {

        /// <summary>
        /// ClientBase opens the channel on first use; the caller owns closing or aborting this
        /// client.
        /// </summary>
        public PLM_connection_factoryClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        get_general_connectionResponse PLM_Services_Proxies.get_general_connection(get_general_connectionRequest request) {
            return base.Channel.get_general_connection(request);
        }

        public PLM_session get_general_connection(PLM_property[] properties) {
            get_general_connectionRequest inValue = new get_general_connectionRequest();
            inValue.properties = properties;
            // The cast is required: the message-contract overload is an explicit interface member
            // and cannot be called through the class type.
            get_general_connectionResponse retVal = ((PLM_Services_Proxies)(this)).get_general_connection(inValue);
            // Only the session is handed back; a response with no return element yields null.
            return retVal.@return;
        }

        get_general_connection_properties_descriptorsResponse PLM_Services_Proxies.get_general_connection_properties_descriptors(get_general_connection_properties_descriptorsRequest request) {
            return base.Channel.get_general_connection_properties_descriptors(request);
        }

        public PLM_properties_descriptor[] get_general_connection_properties_descriptors() {
            get_general_connection_properties_descriptorsRequest inValue = new get_general_connection_properties_descriptorsRequest();
            get_general_connection_properties_descriptorsResponse retVal = ((PLM_Services_Proxies)(this)).get_general_connection_properties_descriptors(inValue);
            // The deserialized array is returned as is, with no copy or null check.
            return retVal.@return;
        }

        /// <summary>
        /// The message connection operations have no public wrapper here; they are reached only
        /// through a PLM_Services_Proxies reference.
        /// </summary>
        get_message_connectionResponse PLM_Services_Proxies.get_message_connection(get_message_connectionRequest request) {
            return base.Channel.get_message_connection(request);
        }

        get_message_connection_properties_descriptorsResponse PLM_Services_Proxies.get_message_connection_properties_descriptors(get_message_connection_properties_descriptorsRequest request) {
            return base.Channel.get_message_connection_properties_descriptors(request);
        }
    }
}
