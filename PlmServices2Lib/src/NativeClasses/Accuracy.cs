namespace PlmServices2Lib.NativeClasses {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Accuracy : PLM_root_object {
        
        private double accuracy_valueField;
        
        private string accuracy_typeField;
        
        private string is_defined_forField;
        
        private Translatable_string descriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double Accuracy_value {
            get {
                return this.accuracy_valueField;
            }
            set {
                this.accuracy_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Accuracy_type {
            get {
                return this.accuracy_typeField;
            }
            set {
                this.accuracy_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", IsNullable=true, Order=2)]
        public string Is_defined_for {
            get {
                return this.is_defined_forField;
            }
            set {
                this.is_defined_forField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public Translatable_string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
}
