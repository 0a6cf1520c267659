namespace PlmServices2Lib.NativeClasses {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Feature_parameter : PLM_object {
        
        private string parameter_nameField;
        
        private Value_with_unit parameter_valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Parameter_name {
            get {
                return this.parameter_nameField;
            }
            set {
                this.parameter_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Value_with_unit Parameter_value {
            get {
                return this.parameter_valueField;
            }
            set {
                this.parameter_valueField = value;
            }
        }
    }
}
