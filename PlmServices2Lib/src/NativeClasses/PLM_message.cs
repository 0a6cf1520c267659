#pragma warning disable 1591

namespace PlmServices2Lib.NativeClasses {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="urn:omg.org/plm20/informational/core")]
    public abstract class PLM_context {
        
        private System.DateTime incoming_timeField;
        
        private bool incoming_timeFieldSpecified;
        
        [XmlElementAttribute(Order=0)]
        public System.DateTime Incoming_time {
            get {
                return this.incoming_timeField;
            }
            set {
                this.incoming_timeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool Incoming_timeSpecified {
            get {
                return this.incoming_timeFieldSpecified;
            }
            set {
                this.incoming_timeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="urn:omg.org/plm20/informational/core")]
    public class PLM_message {
        
        private PlmServices2Lib.NativeClasses.PLM_context pLM_contextField;
        
        private PlmServices2Lib.NativeClasses.PLM_core_container pLM_core_containerField;
        
        [XmlElementAttribute(Order=0)]
        public PlmServices2Lib.NativeClasses.PLM_context PLM_context {
            get {
                return this.pLM_contextField;
            }
            set {
                this.pLM_contextField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true, Order=1)]
        public PlmServices2Lib.NativeClasses.PLM_core_container PLM_core_container {
            get {
                return this.pLM_core_containerField;
            }
            set {
                this.pLM_core_containerField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="urn:omg.org/plm20/informational/core")]
    [XmlInclude(typeof(PlmServices2Lib.NativeClasses.PLM_proxy_container))]
    [XmlInclude(typeof(PlmServices2Lib.NativeClasses.PLM_container))]
    public class PLM_core_container {
        
        private string uidField;
        
        private string version_idField;
        
        private string langField;
        
        public PLM_core_container() {
            this.version_idField = "2.0";
        }

        [XmlAttributeAttribute(DataType="ID")]
        public string uid {
            get {
                return this.uidField;
            }
            set {
                this.uidField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute("2.0")]
        [XmlAttributeAttribute()]
        public string version_id {
            get {
                return this.version_idField;
            }
            set {
                this.version_idField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="language")]
        public string lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
            }
        }
    }
}
#pragma warning restore 1591
