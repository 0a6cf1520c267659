namespace PlmServices2Lib.NativeClasses {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Attribute_less_than_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Attribute_equals_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Attribute_pattern_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Attribute_greater_than_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Alternative_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Relationship_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Type_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Identifier_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(String_select_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Sort_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Attribute_predicate))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public abstract partial class Predicate {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public partial class Alternative_predicate : Predicate {
        
        private Predicate[] predicate1Field;
        
        [System.Xml.Serialization.XmlElementAttribute("Predicate", Order=0)]
        public Predicate[] Predicate1 {
            get {
                return this.predicate1Field;
            }
            set {
                this.predicate1Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public partial class Relationship_predicate : Predicate {
        
        private string role_nameField;
        
        private string role_declaring_type_nameField;
        
        private bool inverseField;
        
        private bool inverseFieldSpecified;
        
        private Predicate[] related_object_predicateField;
        
        private Predicate[] relating_object_predicateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Role_name {
            get {
                return this.role_nameField;
            }
            set {
                this.role_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Role_declaring_type_name {
            get {
                return this.role_declaring_type_nameField;
            }
            set {
                this.role_declaring_type_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Inverse {
            get {
                return this.inverseField;
            }
            set {
                this.inverseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InverseSpecified {
            get {
                return this.inverseFieldSpecified;
            }
            set {
                this.inverseFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Related_object_predicate", Order=3)]
        public Predicate[] Related_object_predicate {
            get {
                return this.related_object_predicateField;
            }
            set {
                this.related_object_predicateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Relating_object_predicate", Order=4)]
        public Predicate[] Relating_object_predicate {
            get {
                return this.relating_object_predicateField;
            }
            set {
                this.relating_object_predicateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public partial class Type_predicate : Predicate {
        
        private string type_nameField;
        
        private bool exact_type_matchField;
        
        private bool exact_type_matchFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Type_name {
            get {
                return this.type_nameField;
            }
            set {
                this.type_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool Exact_type_match {
            get {
                return this.exact_type_matchField;
            }
            set {
                this.exact_type_matchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Exact_type_matchSpecified {
            get {
                return this.exact_type_matchFieldSpecified;
            }
            set {
                this.exact_type_matchFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public partial class Identifier_predicate : Predicate {
        
        private string identifier_nameField;
        
        private string identifier_valueField;
        
        private string identifier_scopeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Identifier_name {
            get {
                return this.identifier_nameField;
            }
            set {
                this.identifier_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Identifier_value {
            get {
                return this.identifier_valueField;
            }
            set {
                this.identifier_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Identifier_scope {
            get {
                return this.identifier_scopeField;
            }
            set {
                this.identifier_scopeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public partial class String_select_predicate : Predicate {
        
        private string string_nameField;
        
        private string string_valueField;
        
        private string string_languageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string String_name {
            get {
                return this.string_nameField;
            }
            set {
                this.string_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string String_value {
            get {
                return this.string_valueField;
            }
            set {
                this.string_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="language", Order=2)]
        public string String_language {
            get {
                return this.string_languageField;
            }
            set {
                this.string_languageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public abstract partial class Sort_predicate : Predicate {
        
        private string attribute_nameField;
        
        private int maximum_numberField;
        
        private bool maximum_numberFieldSpecified;
        
        private bool descending_orderField;
        
        private bool descending_orderFieldSpecified;
        
        private int start_indexField;
        
        private bool start_indexFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Attribute_name {
            get {
                return this.attribute_nameField;
            }
            set {
                this.attribute_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Maximum_number {
            get {
                return this.maximum_numberField;
            }
            set {
                this.maximum_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Maximum_numberSpecified {
            get {
                return this.maximum_numberFieldSpecified;
            }
            set {
                this.maximum_numberFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Descending_order {
            get {
                return this.descending_orderField;
            }
            set {
                this.descending_orderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Descending_orderSpecified {
            get {
                return this.descending_orderFieldSpecified;
            }
            set {
                this.descending_orderFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int Start_index {
            get {
                return this.start_indexField;
            }
            set {
                this.start_indexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Start_indexSpecified {
            get {
                return this.start_indexFieldSpecified;
            }
            set {
                this.start_indexFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Attribute_equals_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Attribute_greater_than_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Attribute_less_than_predicate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Attribute_pattern_predicate))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public abstract partial class Attribute_predicate : Predicate {
        
        private string attribute_nameField;
        
        private string attribute_valueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Attribute_name {
            get {
                return this.attribute_nameField;
            }
            set {
                this.attribute_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Attribute_value {
            get {
                return this.attribute_valueField;
            }
            set {
                this.attribute_valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public partial class Attribute_pattern_predicate : Attribute_predicate {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public partial class Attribute_less_than_predicate : Attribute_predicate {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public partial class Attribute_greater_than_predicate : Attribute_predicate {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public partial class Attribute_equals_predicate : Attribute_predicate {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public partial class Location_step {
        
        private string role_nameField;
        
        private string role_declaring_type_nameField;
        
        private bool inverseField;
        
        private bool inverseFieldSpecified;
        
        private Predicate[] related_object_predicateField;
        
        private Predicate[] relating_object_predicateField;
        
        private Location_step[] next_stepField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Role_name {
            get {
                return this.role_nameField;
            }
            set {
                this.role_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Role_declaring_type_name {
            get {
                return this.role_declaring_type_nameField;
            }
            set {
                this.role_declaring_type_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Inverse {
            get {
                return this.inverseField;
            }
            set {
                this.inverseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InverseSpecified {
            get {
                return this.inverseFieldSpecified;
            }
            set {
                this.inverseFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Related_object_predicate", Order=3)]
        public Predicate[] Related_object_predicate {
            get {
                return this.related_object_predicateField;
            }
            set {
                this.related_object_predicateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Relating_object_predicate", Order=4)]
        public Predicate[] Relating_object_predicate {
            get {
                return this.relating_object_predicateField;
            }
            set {
                this.relating_object_predicateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Next_step", Order=5)]
        public Location_step[] Next_step {
            get {
                return this.next_stepField;
            }
            set {
                this.next_stepField = value;
            }
        }
    }
}
