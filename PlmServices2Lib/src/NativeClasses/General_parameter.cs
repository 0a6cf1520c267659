namespace PlmServices2Lib.NativeClasses {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class General_parameter : PLM_object {
        
        private string parameter_roleField;
        
        private Feature_parameter parameter_valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Parameter_role {
            get {
                return this.parameter_roleField;
            }
            set {
                this.parameter_roleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Feature_parameter Parameter_value {
            get {
                return this.parameter_valueField;
            }
            set {
                this.parameter_valueField = value;
            }
        }
    }
}
