namespace PlmServices2Lib.NativeClasses {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Value_limit))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Numerical_value))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Value_range))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract partial class Value_with_unit : Property_value {
        
        private string unit_componentField;
        
        private int significant_digitsField;
        
        private bool significant_digitsFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=0)]
        public string Unit_component {
            get {
                return this.unit_componentField;
            }
            set {
                this.unit_componentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Significant_digits {
            get {
                return this.significant_digitsField;
            }
            set {
                this.significant_digitsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Significant_digitsSpecified {
            get {
                return this.significant_digitsFieldSpecified;
            }
            set {
                this.significant_digitsFieldSpecified = value;
            }
        }
    }
}
