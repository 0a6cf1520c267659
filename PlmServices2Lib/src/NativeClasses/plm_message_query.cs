#pragma warning disable 1591

namespace PlmServices2Lib.NativeClasses {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="urn:omg.org/plm20/computational/core")]
    [XmlInclude(typeof(PLM_message_by_properties_query))]
    [XmlInclude(typeof(PLM_message_by_context_query))]
    public abstract class PLM_message_query {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/message")]
    public class PLM_message_by_properties_query : PlmServices2Lib.NativeClasses.PLM_message_query {
        
        private bool omit_containerField;
        
        private bool omit_containerFieldSpecified;
        
        private System.Xml.XmlQualifiedName context_typeField;
        
        private System.DateTime fromField;
        
        private bool fromFieldSpecified;
        
        private System.DateTime afterField;
        
        private bool afterFieldSpecified;
        
        private System.DateTime beforeField;
        
        private bool beforeFieldSpecified;
        
        private System.DateTime tillField;
        
        private bool tillFieldSpecified;
        
        [XmlElementAttribute(Order=0)]
        public bool Omit_container {
            get {
                return this.omit_containerField;
            }
            set {
                this.omit_containerField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool Omit_containerSpecified {
            get {
                return this.omit_containerFieldSpecified;
            }
            set {
                this.omit_containerFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public System.Xml.XmlQualifiedName Context_type {
            get {
                return this.context_typeField;
            }
            set {
                this.context_typeField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public System.DateTime From {
            get {
                return this.fromField;
            }
            set {
                this.fromField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool FromSpecified {
            get {
                return this.fromFieldSpecified;
            }
            set {
                this.fromFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public System.DateTime After {
            get {
                return this.afterField;
            }
            set {
                this.afterField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool AfterSpecified {
            get {
                return this.afterFieldSpecified;
            }
            set {
                this.afterFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public System.DateTime Before {
            get {
                return this.beforeField;
            }
            set {
                this.beforeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool BeforeSpecified {
            get {
                return this.beforeFieldSpecified;
            }
            set {
                this.beforeFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public System.DateTime Till {
            get {
                return this.tillField;
            }
            set {
                this.tillField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool TillSpecified {
            get {
                return this.tillFieldSpecified;
            }
            set {
                this.tillFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/message")]
    public class PLM_message_by_context_query : PlmServices2Lib.NativeClasses.PLM_message_query {
        
        private PlmServices2Lib.NativeClasses.PLM_context[] pLM_contextField;
        
        [XmlElementAttribute("PLM_context", Order=0)]
        public PlmServices2Lib.NativeClasses.PLM_context[] PLM_context {
            get {
                return this.pLM_contextField;
            }
            set {
                this.pLM_contextField = value;
            }
        }
    }
}
#pragma warning restore 1591
