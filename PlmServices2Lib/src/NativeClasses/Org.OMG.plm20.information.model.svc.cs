namespace PlmServices2Lib.NativeClasses {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Activity : PLM_root_object {
        
        private string activity_typeField;
        
        private string idField;
        
        private string statusField;
        
        private Translatable_string descriptionField;
        
        private string resolved_requestField;
        
        private string concerned_organizationField;
        
        private string supplying_organizationField;
        
        private string requestorField;
        
        private string actual_end_dateField;
        
        private string planned_end_dateField;
        
        private string planned_start_dateField;
        
        private string actual_start_dateField;
        
        private bool internalField;
        
        private bool internalFieldSpecified;
        
        private string chosen_methodField;
        
        private Activity_relationship[] activity_relationshipField;
        
        private Activity_element[] activity_elementField;
        
        private Document_assignment[] document_assignmentField;
        
        private Simple_property_association[] simple_property_associationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Activity_type {
            get {
                return this.activity_typeField;
            }
            set {
                this.activity_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", Order=4)]
        public string Resolved_request {
            get {
                return this.resolved_requestField;
            }
            set {
                this.resolved_requestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", Order=5)]
        public string Concerned_organization {
            get {
                return this.concerned_organizationField;
            }
            set {
                this.concerned_organizationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", Order=6)]
        public string Supplying_organization {
            get {
                return this.supplying_organizationField;
            }
            set {
                this.supplying_organizationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=7)]
        public string Requestor {
            get {
                return this.requestorField;
            }
            set {
                this.requestorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=8)]
        public string Actual_end_date {
            get {
                return this.actual_end_dateField;
            }
            set {
                this.actual_end_dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=9)]
        public string Planned_end_date {
            get {
                return this.planned_end_dateField;
            }
            set {
                this.planned_end_dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=10)]
        public string Planned_start_date {
            get {
                return this.planned_start_dateField;
            }
            set {
                this.planned_start_dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=11)]
        public string Actual_start_date {
            get {
                return this.actual_start_dateField;
            }
            set {
                this.actual_start_dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public bool Internal {
            get {
                return this.internalField;
            }
            set {
                this.internalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InternalSpecified {
            get {
                return this.internalFieldSpecified;
            }
            set {
                this.internalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=13)]
        public string Chosen_method {
            get {
                return this.chosen_methodField;
            }
            set {
                this.chosen_methodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Activity_relationship", Order=14)]
        public Activity_relationship[] Activity_relationship {
            get {
                return this.activity_relationshipField;
            }
            set {
                this.activity_relationshipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Activity_element", Order=15)]
        public Activity_element[] Activity_element {
            get {
                return this.activity_elementField;
            }
            set {
                this.activity_elementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Document_assignment", Order=16)]
        public Document_assignment[] Document_assignment {
            get {
                return this.document_assignmentField;
            }
            set {
                this.document_assignmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Simple_property_association", Order=17)]
        public Simple_property_association[] Simple_property_association {
            get {
                return this.simple_property_associationField;
            }
            set {
                this.simple_property_associationField = value;
            }
        }
    }
}
