namespace PlmServices2Lib.NativeClasses {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Value_limit))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Numerical_value))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Value_list))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(String_value))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Value_with_unit))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Value_range))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract partial class Property_value : PLM_root_object {
        
        private string value_nameField;
        
        private Property_value_representation[] property_value_representationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Value_name {
            get {
                return this.value_nameField;
            }
            set {
                this.value_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Property_value_representation", Order=1)]
        public Property_value_representation[] Property_value_representation {
            get {
                return this.property_value_representationField;
            }
            set {
                this.property_value_representationField = value;
            }
        }
    }
}
