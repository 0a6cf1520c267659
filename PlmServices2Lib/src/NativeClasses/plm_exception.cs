#pragma warning disable 1591

namespace PlmServices2Lib.NativeClasses {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name="PLM_exception", Namespace="urn:omg.org/plm20/computational/core")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlmServices2Lib.NativeClasses.Unsupported_operation_exception))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlmServices2Lib.NativeClasses.Object_uid_timeout_exception))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlmServices2Lib.NativeClasses.Authentication_exception))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlmServices2Lib.NativeClasses.Authorization_exception))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlmServices2Lib.NativeClasses.Invalid_object_uid_exception))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlmServices2Lib.NativeClasses.Unsupported_query_exception))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlmServices2Lib.NativeClasses.Invalid_session_id_exception))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlmServices2Lib.NativeClasses.Session_timeout_exception))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlmServices2Lib.NativeClasses.Unsupported_pattern_exception))]
    public class PLM_exception : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string MessageField;

        private PLM_exception Linked_exceptionField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1, EmitDefaultValue=false)]
        public PlmServices2Lib.NativeClasses.PLM_exception Linked_exception {
            get {
                return this.Linked_exceptionField;
            }
            set {
                this.Linked_exceptionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name="Authentication_exception", Namespace="urn:omg.org/plm20/computational/exception")]
    public class Authentication_exception : PlmServices2Lib.NativeClasses.PLM_exception {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name="Invalid_object_uid_exception", Namespace="urn:omg.org/plm20/computational/exception")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlmServices2Lib.NativeClasses.Object_uid_timeout_exception))]
    public class Invalid_object_uid_exception : PlmServices2Lib.NativeClasses.PLM_exception {
        
        private string Object_uidField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string Object_uid {
            get {
                return this.Object_uidField;
            }
            set {
                this.Object_uidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name="Object_uid_timeout_exception", Namespace="urn:omg.org/plm20/computational/exception")]
    public class Object_uid_timeout_exception : PlmServices2Lib.NativeClasses.Invalid_object_uid_exception {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name="Invalid_session_id_exception", Namespace="urn:omg.org/plm20/computational/exception")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PlmServices2Lib.NativeClasses.Session_timeout_exception))]
    public class Invalid_session_id_exception : PlmServices2Lib.NativeClasses.PLM_exception {
        
        private string Session_idField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, EmitDefaultValue=false)]
        public string Session_id {
            get {
                return this.Session_idField;
            }
            set {
                this.Session_idField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name="Session_timeout_exception", Namespace="urn:omg.org/plm20/computational/exception")]
    public class Session_timeout_exception : PlmServices2Lib.NativeClasses.Invalid_session_id_exception {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name="Unsupported_query_exception", Namespace="urn:omg.org/plm20/computational/exception")]
    public class Unsupported_query_exception : PlmServices2Lib.NativeClasses.PLM_exception {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContract(Name="Unsupported_operation_exception", Namespace="urn:omg.org/plm20/computational/exception")]
    public class Unsupported_operation_exception : PlmServices2Lib.NativeClasses.PLM_exception {
    }
}
#pragma warning restore 1591
