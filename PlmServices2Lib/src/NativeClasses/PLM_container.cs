namespace PlmServices2Lib.NativeClasses {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/informational/model")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PLM_proxy_container))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PLM_container : PLM_core_container {
        
        private Accuracy[] accuracyField;
        
        private Activity[] activityField;
        
        private Activity_method[] activity_methodField;
        
        private Address[] addressField;
        
        private Application_context[] application_contextField;
        
        private Approval_status[] approval_statusField;
        
        private Axis_placement[] axis_placementField;
        
        private Cartesian_coordinate_space[] cartesian_coordinate_spaceField;
        
        private Cartesian_point[] cartesian_pointField;
        
        private Certification[] certificationField;
        
        private Classification_attribute[] classification_attributeField;
        
        private Classification_system[] classification_systemField;
        
        private Complex_product[] complex_productField;
        
        private Contract[] contractField;
        
        private Data_environment[] data_environmentField;
        
        private Date_time[] date_timeField;
        
        private Descriptive_specification[] descriptive_specificationField;
        
        private Design_constraint[] design_constraintField;
        
        private Direction[] directionField;
        
        private Document[] documentField;
        
        private Document_content_property[] document_content_propertyField;
        
        private Document_creation_property[] document_creation_propertyField;
        
        private Document_file[] document_fileField;
        
        private Document_format_property[] document_format_propertyField;
        
        private Document_location_property[] document_location_propertyField;
        
        private Document_size_property[] document_size_propertyField;
        
        private Document_type_property[] document_type_propertyField;
        
        private Duration[] durationField;
        
        private Effectivity[] effectivityField;
        
        private Event_reference[] event_referenceField;
        
        private External_library_reference[] external_library_referenceField;
        
        private General_classification[] general_classificationField;
        
        private Geometric_model[] geometric_modelField;
        
        private Interval_of_time[] interval_of_timeField;
        
        private Item[] itemField;
        
        private Item_shape[] item_shapeField;
        
        private Language[] languageField;
        
        private Material[] materialField;
        
        private Model_property_value[] model_property_valueField;
        
        private Organization[] organizationField;
        
        private Person[] personField;
        
        private Physical_instance[] physical_instanceField;
        
        private Plib_class_reference[] plib_class_referenceField;
        
        private Plib_property_reference[] plib_property_referenceField;
        
        private Process_operation_definition[] process_operation_definitionField;
        
        private Process_plan[] process_planField;
        
        private Product_class[] product_classField;
        
        private Project[] projectField;
        
        private Property[] propertyField;
        
        private Property_value[] property_valueField;
        
        private Rectangular_size[] rectangular_sizeField;
        
        private Retention_period[] retention_periodField;
        
        private Security_level[] security_levelField;
        
        private Shape_dependent_property[] shape_dependent_propertyField;
        
        private Specific_document_classification[] specific_document_classificationField;
        
        private Specific_item_classification[] specific_item_classificationField;
        
        private Specification[] specificationField;
        
        private Specification_category[] specification_categoryField;
        
        private Specification_expression[] specification_expressionField;
        
        private Transformation[] transformationField;
        
        private Translations[] translationsField;
        
        private Unit[] unitField;
        
        private Work_order[] work_orderField;
        
        private Work_request[] work_requestField;
        
        [System.Xml.Serialization.XmlElementAttribute("Accuracy", Order=0)]
        public Accuracy[] Accuracy {
            get {
                return this.accuracyField;
            }
            set {
                this.accuracyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Activity", Order=1)]
        public Activity[] Activity {
            get {
                return this.activityField;
            }
            set {
                this.activityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Activity_method", Order=2)]
        public Activity_method[] Activity_method {
            get {
                return this.activity_methodField;
            }
            set {
                this.activity_methodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Address", Order=3)]
        public Address[] Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Application_context", Order=4)]
        public Application_context[] Application_context {
            get {
                return this.application_contextField;
            }
            set {
                this.application_contextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Approval_status", Order=5)]
        public Approval_status[] Approval_status {
            get {
                return this.approval_statusField;
            }
            set {
                this.approval_statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Axis_placement", Order=6)]
        public Axis_placement[] Axis_placement {
            get {
                return this.axis_placementField;
            }
            set {
                this.axis_placementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Cartesian_coordinate_space", Order=7)]
        public Cartesian_coordinate_space[] Cartesian_coordinate_space {
            get {
                return this.cartesian_coordinate_spaceField;
            }
            set {
                this.cartesian_coordinate_spaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Cartesian_point", Order=8)]
        public Cartesian_point[] Cartesian_point {
            get {
                return this.cartesian_pointField;
            }
            set {
                this.cartesian_pointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Certification", Order=9)]
        public Certification[] Certification {
            get {
                return this.certificationField;
            }
            set {
                this.certificationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Classification_attribute", Order=10)]
        public Classification_attribute[] Classification_attribute {
            get {
                return this.classification_attributeField;
            }
            set {
                this.classification_attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Classification_system", Order=11)]
        public Classification_system[] Classification_system {
            get {
                return this.classification_systemField;
            }
            set {
                this.classification_systemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Complex_product", Order=12)]
        public Complex_product[] Complex_product {
            get {
                return this.complex_productField;
            }
            set {
                this.complex_productField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Contract", Order=13)]
        public Contract[] Contract {
            get {
                return this.contractField;
            }
            set {
                this.contractField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Data_environment", Order=14)]
        public Data_environment[] Data_environment {
            get {
                return this.data_environmentField;
            }
            set {
                this.data_environmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Date_time", Order=15)]
        public Date_time[] Date_time {
            get {
                return this.date_timeField;
            }
            set {
                this.date_timeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Descriptive_specification", Order=16)]
        public Descriptive_specification[] Descriptive_specification {
            get {
                return this.descriptive_specificationField;
            }
            set {
                this.descriptive_specificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Design_constraint", Order=17)]
        public Design_constraint[] Design_constraint {
            get {
                return this.design_constraintField;
            }
            set {
                this.design_constraintField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Direction", Order=18)]
        public Direction[] Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Document", Order=19)]
        public Document[] Document {
            get {
                return this.documentField;
            }
            set {
                this.documentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Document_content_property", Order=20)]
        public Document_content_property[] Document_content_property {
            get {
                return this.document_content_propertyField;
            }
            set {
                this.document_content_propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Document_creation_property", Order=21)]
        public Document_creation_property[] Document_creation_property {
            get {
                return this.document_creation_propertyField;
            }
            set {
                this.document_creation_propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Document_file", Order=22)]
        public Document_file[] Document_file {
            get {
                return this.document_fileField;
            }
            set {
                this.document_fileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Document_format_property", Order=23)]
        public Document_format_property[] Document_format_property {
            get {
                return this.document_format_propertyField;
            }
            set {
                this.document_format_propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Document_location_property", Order=24)]
        public Document_location_property[] Document_location_property {
            get {
                return this.document_location_propertyField;
            }
            set {
                this.document_location_propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Document_size_property", Order=25)]
        public Document_size_property[] Document_size_property {
            get {
                return this.document_size_propertyField;
            }
            set {
                this.document_size_propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Document_type_property", Order=26)]
        public Document_type_property[] Document_type_property {
            get {
                return this.document_type_propertyField;
            }
            set {
                this.document_type_propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Duration", Order=27)]
        public Duration[] Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Effectivity", Order=28)]
        public Effectivity[] Effectivity {
            get {
                return this.effectivityField;
            }
            set {
                this.effectivityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Event_reference", Order=29)]
        public Event_reference[] Event_reference {
            get {
                return this.event_referenceField;
            }
            set {
                this.event_referenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("External_library_reference", Order=30)]
        public External_library_reference[] External_library_reference {
            get {
                return this.external_library_referenceField;
            }
            set {
                this.external_library_referenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("General_classification", Order=31)]
        public General_classification[] General_classification {
            get {
                return this.general_classificationField;
            }
            set {
                this.general_classificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Geometric_model", Order=32)]
        public Geometric_model[] Geometric_model {
            get {
                return this.geometric_modelField;
            }
            set {
                this.geometric_modelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Interval_of_time", Order=33)]
        public Interval_of_time[] Interval_of_time {
            get {
                return this.interval_of_timeField;
            }
            set {
                this.interval_of_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Item", Order=34)]
        public Item[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Item_shape", Order=35)]
        public Item_shape[] Item_shape {
            get {
                return this.item_shapeField;
            }
            set {
                this.item_shapeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Language", Order=36)]
        public Language[] Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Material", Order=37)]
        public Material[] Material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Model_property_value", Order=38)]
        public Model_property_value[] Model_property_value {
            get {
                return this.model_property_valueField;
            }
            set {
                this.model_property_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Organization", Order=39)]
        public Organization[] Organization {
            get {
                return this.organizationField;
            }
            set {
                this.organizationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Person", Order=40)]
        public Person[] Person {
            get {
                return this.personField;
            }
            set {
                this.personField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Physical_instance", Order=41)]
        public Physical_instance[] Physical_instance {
            get {
                return this.physical_instanceField;
            }
            set {
                this.physical_instanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Plib_class_reference", Order=42)]
        public Plib_class_reference[] Plib_class_reference {
            get {
                return this.plib_class_referenceField;
            }
            set {
                this.plib_class_referenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Plib_property_reference", Order=43)]
        public Plib_property_reference[] Plib_property_reference {
            get {
                return this.plib_property_referenceField;
            }
            set {
                this.plib_property_referenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Process_operation_definition", Order=44)]
        public Process_operation_definition[] Process_operation_definition {
            get {
                return this.process_operation_definitionField;
            }
            set {
                this.process_operation_definitionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Process_plan", Order=45)]
        public Process_plan[] Process_plan {
            get {
                return this.process_planField;
            }
            set {
                this.process_planField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Product_class", Order=46)]
        public Product_class[] Product_class {
            get {
                return this.product_classField;
            }
            set {
                this.product_classField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Project", Order=47)]
        public Project[] Project {
            get {
                return this.projectField;
            }
            set {
                this.projectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Property", Order=48)]
        public Property[] Property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Property_value", Order=49)]
        public Property_value[] Property_value {
            get {
                return this.property_valueField;
            }
            set {
                this.property_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Rectangular_size", Order=50)]
        public Rectangular_size[] Rectangular_size {
            get {
                return this.rectangular_sizeField;
            }
            set {
                this.rectangular_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Retention_period", Order=51)]
        public Retention_period[] Retention_period {
            get {
                return this.retention_periodField;
            }
            set {
                this.retention_periodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Security_level", Order=52)]
        public Security_level[] Security_level {
            get {
                return this.security_levelField;
            }
            set {
                this.security_levelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Shape_dependent_property", Order=53)]
        public Shape_dependent_property[] Shape_dependent_property {
            get {
                return this.shape_dependent_propertyField;
            }
            set {
                this.shape_dependent_propertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Specific_document_classification", Order=54)]
        public Specific_document_classification[] Specific_document_classification {
            get {
                return this.specific_document_classificationField;
            }
            set {
                this.specific_document_classificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Specific_item_classification", Order=55)]
        public Specific_item_classification[] Specific_item_classification {
            get {
                return this.specific_item_classificationField;
            }
            set {
                this.specific_item_classificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Specification", Order=56)]
        public Specification[] Specification {
            get {
                return this.specificationField;
            }
            set {
                this.specificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Specification_category", Order=57)]
        public Specification_category[] Specification_category {
            get {
                return this.specification_categoryField;
            }
            set {
                this.specification_categoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Specification_expression", Order=58)]
        public Specification_expression[] Specification_expression {
            get {
                return this.specification_expressionField;
            }
            set {
                this.specification_expressionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Transformation", Order=59)]
        public Transformation[] Transformation {
            get {
                return this.transformationField;
            }
            set {
                this.transformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Translations", Order=60)]
        public Translations[] Translations {
            get {
                return this.translationsField;
            }
            set {
                this.translationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Unit", Order=61)]
        public Unit[] Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Work_order", Order=62)]
        public Work_order[] Work_order {
            get {
                return this.work_orderField;
            }
            set {
                this.work_orderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Work_request", Order=63)]
        public Work_request[] Work_request {
            get {
                return this.work_requestField;
            }
            set {
                this.work_requestField = value;
            }
        }
    }
}
