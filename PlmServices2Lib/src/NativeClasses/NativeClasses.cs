namespace PlmServices2Lib.NativeClasses {
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Physical_document))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Physical_representation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Physical_model))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Digital_document))]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public abstract partial class Document_representation : PLM_object {
        
        private Translatable_string descriptionField;
        
        private string idField;
        
        private string creationField;
        
        private string common_locationField;
        
        private string representation_formatField;
        
        private string sizeField;
        
        private string contentField;
        
        private Document_structure[] document_structureField;
        
        private Alias_identification[] alias_identificationField;
        
        private Simple_property_association[] simple_property_associationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Translatable_string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=2)]
        public string Creation {
            get {
                return this.creationField;
            }
            set {
                this.creationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", Order=3)]
        public string Common_location {
            get {
                return this.common_locationField;
            }
            set {
                this.common_locationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=4)]
        public string Representation_format {
            get {
                return this.representation_formatField;
            }
            set {
                this.representation_formatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=5)]
        public string Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=6)]
        public string Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Document_structure", Order=7)]
        public Document_structure[] Document_structure {
            get {
                return this.document_structureField;
            }
            set {
                this.document_structureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Alias_identification", Order=8)]
        public Alias_identification[] Alias_identification {
            get {
                return this.alias_identificationField;
            }
            set {
                this.alias_identificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Simple_property_association", Order=9)]
        public Simple_property_association[] Simple_property_association {
            get {
                return this.simple_property_associationField;
            }
            set {
                this.simple_property_associationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Physical_document))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Physical_model))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    [System.SerializableAttribute()]
    public abstract partial class Physical_representation : Document_representation {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Physical_model : Physical_representation {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Physical_document : Physical_representation {
        
        private string componentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", Order=0)]
        public string Component {
            get {
                return this.componentField;
            }
            set {
                this.componentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Digital_document : Document_representation {
        
        private string fileField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", Order=0)]
        public string File {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Document_version : PLM_object {
        
        private Translatable_string descriptionField;
        
        private string idField;
        
        private Document_representation[] document_representationField;
        
        private Alias_identification[] alias_identificationField;
        
        private Document_version_relationship[] document_version_relationshipField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Translatable_string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Document_representation", Order=2)]
        public Document_representation[] Document_representation {
            get {
                return this.document_representationField;
            }
            set {
                this.document_representationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Alias_identification", Order=3)]
        public Alias_identification[] Alias_identification {
            get {
                return this.alias_identificationField;
            }
            set {
                this.alias_identificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Document_version_relationship", Order=4)]
        public Document_version_relationship[] Document_version_relationship {
            get {
                return this.document_version_relationshipField;
            }
            set {
                this.document_version_relationshipField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Design_constraint_relationship : PLM_object {
        
        private string relatedField;
        
        private string relation_typeField;
        
        private Translatable_string descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=0)]
        public string Related {
            get {
                return this.relatedField;
            }
            set {
                this.relatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Relation_type {
            get {
                return this.relation_typeField;
            }
            set {
                this.relation_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Translatable_string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Date_time_assignment : PLM_object {
        
        private string roleField;
        
        private string is_applied_toField;
        
        private Translatable_string descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", IsNullable=true, Order=1)]
        public string Is_applied_to {
            get {
                return this.is_applied_toField;
            }
            set {
                this.is_applied_toField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Translatable_string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Organization_in_contract : PLM_object {
        
        private string role_of_organizationField;
        
        private string contracted_organizationField;
        
        private string signatureField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Role_of_organization {
            get {
                return this.role_of_organizationField;
            }
            set {
                this.role_of_organizationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=1)]
        public string Contracted_organization {
            get {
                return this.contracted_organizationField;
            }
            set {
                this.contracted_organizationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", Order=2)]
        public string Signature {
            get {
                return this.signatureField;
            }
            set {
                this.signatureField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Component_placement : PLM_object {
        
        private string placementField;
        
        private string reference_product_componentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=0)]
        public string Placement {
            get {
                return this.placementField;
            }
            set {
                this.placementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=1)]
        public string Reference_product_component {
            get {
                return this.reference_product_componentField;
            }
            set {
                this.reference_product_componentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Design_constraint_association : PLM_object {
        
        private string is_based_onField;
        
        private Translatable_string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=0)]
        public string Is_based_on {
            get {
                return this.is_based_onField;
            }
            set {
                this.is_based_onField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Translatable_string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Complex_product_relationship : PLM_object {
        
        private string relatedField;
        
        private Translatable_string descriptionField;
        
        private string relation_typeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=0)]
        public string Related {
            get {
                return this.relatedField;
            }
            set {
                this.relatedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Translatable_string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Relation_type {
            get {
                return this.relation_typeField;
            }
            set {
                this.relation_typeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Product_structure_relationship : PLM_object {
        
        private string relatedField;
        
        private string relation_typeField;
        
        private Translatable_string descriptionField;
        
        private Document_assignment[] document_assignmentField;
        
        private Simple_property_association[] simple_property_associationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=0)]
        public string Related {
            get {
                return this.relatedField;
            }
            set {
                this.relatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Relation_type {
            get {
                return this.relation_typeField;
            }
            set {
                this.relation_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Translatable_string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Document_assignment", Order=3)]
        public Document_assignment[] Document_assignment {
            get {
                return this.document_assignmentField;
            }
            set {
                this.document_assignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Simple_property_association", Order=4)]
        public Simple_property_association[] Simple_property_association {
            get {
                return this.simple_property_associationField;
            }
            set {
                this.simple_property_associationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Approval_relationship : PLM_object {
        
        private string relatedField;
        
        private string relation_typeField;
        
        private Translatable_string descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=0)]
        public string Related {
            get {
                return this.relatedField;
            }
            set {
                this.relatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Relation_type {
            get {
                return this.relation_typeField;
            }
            set {
                this.relation_typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Translatable_string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Approval : PLM_object {
        
        private string is_applied_toField;
        
        private string is_approved_byField;
        
        private string planned_dateField;
        
        private string actual_dateField;
        
        private string scopeField;
        
        private string levelField;
        
        private Approval_relationship[] approval_relationshipField;
        
        private Document_assignment[] document_assignmentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", IsNullable=true, Order=0)]
        public string Is_applied_to {
            get {
                return this.is_applied_toField;
            }
            set {
                this.is_applied_toField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", Order=1)]
        public string Is_approved_by {
            get {
                return this.is_approved_byField;
            }
            set {
                this.is_approved_byField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=2)]
        public string Planned_date {
            get {
                return this.planned_dateField;
            }
            set {
                this.planned_dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=3)]
        public string Actual_date {
            get {
                return this.actual_dateField;
            }
            set {
                this.actual_dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", Order=4)]
        public string Scope {
            get {
                return this.scopeField;
            }
            set {
                this.scopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Approval_relationship", Order=6)]
        public Approval_relationship[] Approval_relationship {
            get {
                return this.approval_relationshipField;
            }
            set {
                this.approval_relationshipField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Document_assignment", Order=7)]
        public Document_assignment[] Document_assignment {
            get {
                return this.document_assignmentField;
            }
            set {
                this.document_assignmentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Activity_method_assignment : PLM_object {
        
        private string associated_requestField;
        
        private string relation_typeField;
        
        private Simple_property_association[] simple_property_associationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=0)]
        public string Associated_request {
            get {
                return this.associated_requestField;
            }
            set {
                this.associated_requestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Relation_type {
            get {
                return this.relation_typeField;
            }
            set {
                this.relation_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Simple_property_association", Order=2)]
        public Simple_property_association[] Simple_property_association {
            get {
                return this.simple_property_associationField;
            }
            set {
                this.simple_property_associationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Element_delivery : PLM_object {
        
        private string quantityField;
        
        private string destinationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=0)]
        public string Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=1)]
        public string Destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Activity_element : PLM_object {
        
        private string elementField;
        
        private string roleField;
        
        private Element_delivery[] element_deliveryField;
        
        private Document_assignment[] document_assignmentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", IsNullable=true, Order=0)]
        public string Element {
            get {
                return this.elementField;
            }
            set {
                this.elementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Element_delivery", Order=2)]
        public Element_delivery[] Element_delivery {
            get {
                return this.element_deliveryField;
            }
            set {
                this.element_deliveryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Document_assignment", Order=3)]
        public Document_assignment[] Document_assignment {
            get {
                return this.document_assignmentField;
            }
            set {
                this.document_assignmentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Activity_relationship : PLM_object {
        
        private string relatedField;
        
        private Translatable_string descriptionField;
        
        private string relation_typeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=0)]
        public string Related {
            get {
                return this.relatedField;
            }
            set {
                this.relatedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Translatable_string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Relation_type {
            get {
                return this.relation_typeField;
            }
            set {
                this.relation_typeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/proxy")]
    public partial class PLM_proxy_object : PLM_root_object {
        
        private PLM_proxy_feature[] pLM_proxy_featureField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PLM_proxy_feature", Order=0)]
        public PLM_proxy_feature[] PLM_proxy_feature {
            get {
                return this.pLM_proxy_featureField;
            }
            set {
                this.pLM_proxy_featureField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PLM_reference_feature))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PLM_containment_feature))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PLM_boolean_feature))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PLM_double_feature))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PLM_int_feature))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PLM_string_feature))]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/proxy")]
    public abstract partial class PLM_proxy_feature {
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/proxy")]
    public partial class PLM_containment_feature : PLM_proxy_feature {
        
        private PLM_object[] valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Value", IsNullable=true, Order=0)]
        public PLM_object[] Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/proxy")]
    public partial class PLM_reference_feature : PLM_proxy_feature {
        
        private string valueField;
        
        private bool inverseField;
        
        private bool inverseFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", Order=0)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool Inverse {
            get {
                return this.inverseField;
            }
            set {
                this.inverseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InverseSpecified {
            get {
                return this.inverseFieldSpecified;
            }
            set {
                this.inverseFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/proxy")]
    public partial class PLM_double_feature : PLM_proxy_feature {
        
        private double valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/proxy")]
    public partial class PLM_int_feature : PLM_proxy_feature {
        
        private int valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/proxy")]
    public partial class PLM_boolean_feature : PLM_proxy_feature {
        
        private bool valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/proxy")]
    public partial class PLM_string_feature : PLM_proxy_feature {
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Work_request : PLM_root_object {
        
        private string idField;
        
        private string request_typeField;
        
        private string statusField;
        
        private string notified_personField;
        
        private string version_idField;
        
        private string requestorField;
        
        private string scopeField;
        
        private Translatable_string descriptionField;
        
        private Document_assignment[] document_assignmentField;
        
        private Work_request_relationship[] work_request_relationshipField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Request_type {
            get {
                return this.request_typeField;
            }
            set {
                this.request_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", Order=3)]
        public string Notified_person {
            get {
                return this.notified_personField;
            }
            set {
                this.notified_personField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Version_id {
            get {
                return this.version_idField;
            }
            set {
                this.version_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", Order=5)]
        public string Requestor {
            get {
                return this.requestorField;
            }
            set {
                this.requestorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREFS", Order=6)]
        public string Scope {
            get {
                return this.scopeField;
            }
            set {
                this.scopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public Translatable_string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Document_assignment", Order=8)]
        public Document_assignment[] Document_assignment {
            get {
                return this.document_assignmentField;
            }
            set {
                this.document_assignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Work_request_relationship", Order=9)]
        public Work_request_relationship[] Work_request_relationship {
            get {
                return this.work_request_relationshipField;
            }
            set {
                this.work_request_relationshipField = value;
            }
        }
    }
}
