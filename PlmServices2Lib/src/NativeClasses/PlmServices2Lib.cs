namespace PlmServices2Lib.NativeClasses
{
	using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Concatenated_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Alias_identification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Batch_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Class_structure_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Recursive_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Conditional_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Concatenatable_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Proxy_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Specific_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_request_scope_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_request_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_order_is_controlling_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_order_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_request_activity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Project_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_structure_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_identification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_class_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Person_in_organization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Person_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Organization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Objects_by_uids_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Object_by_uid_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_version_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_use_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_classification_hierarchy_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_classification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(File_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(File_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(External_model_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Event_reference_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Effectivity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Effectivity_assignment_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_version_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_representation_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_classification_hierarchy_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_classification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Design_discipline_item_definition_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Complex_product_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Simple_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Assembly_structure_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Assembly_component_placement_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Application_context_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_resolved_request_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_authorization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_element_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_request_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Person_in_organization_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Organization_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_version_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_definition_instance_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Geometric_model_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_structure_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Approval_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Query_with_relating_type_predicate))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_file_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Project_assignment_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_instance_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Configuration_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_project_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_process_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_person_organization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_general_classification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_item_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_effectivity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_document_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_date_time_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_date_organization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_classification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_approval_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_activity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Alternative_solution_query))]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/utility")]
	public abstract partial class Utility_query : PLM_query {
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/utility")]
	public partial class Recursive_query : Utility_query {
		
		private PLM_query queryField;
		
		private int maximum_recursion_numberField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public PLM_query Query {
			get {
				return this.queryField;
			}
			set {
				this.queryField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public int Maximum_recursion_number {
			get {
				return this.maximum_recursion_numberField;
			}
			set {
				this.maximum_recursion_numberField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/utility")]
	public partial class Conditional_query : Utility_query {
		
		private bool conditionField;
		
		private bool conditionFieldSpecified;
		
		private PLM_query when_trueField;
		
		private PLM_query when_not_trueField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public bool Condition {
			get {
				return this.conditionField;
			}
			set {
				this.conditionField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ConditionSpecified {
			get {
				return this.conditionFieldSpecified;
			}
			set {
				this.conditionFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public PLM_query When_true {
			get {
				return this.when_trueField;
			}
			set {
				this.when_trueField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public PLM_query When_not_true {
			get {
				return this.when_not_trueField;
			}
			set {
				this.when_not_trueField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/utility")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Class_structure_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_resolved_request_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Assembly_component_placement_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Proxy_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Concatenated_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Specific_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_request_scope_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_request_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_order_is_controlling_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_order_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_request_activity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Project_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_structure_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_identification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_class_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Person_in_organization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Person_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Organization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Objects_by_uids_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Object_by_uid_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_version_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_use_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_classification_hierarchy_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_classification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(File_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(File_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(External_model_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Event_reference_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Effectivity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Effectivity_assignment_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_version_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_representation_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_classification_hierarchy_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_classification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Design_discipline_item_definition_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Complex_product_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Configuration_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Assembly_structure_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Application_context_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_authorization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_element_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_request_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Person_in_organization_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Organization_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_version_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_definition_instance_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Geometric_model_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_structure_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Approval_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Query_with_relating_type_predicate))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Simple_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Project_assignment_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_instance_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_file_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_project_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_process_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_person_organization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_general_classification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_item_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_effectivity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_document_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_date_time_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_date_organization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_classification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_approval_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_activity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Alternative_solution_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Alias_identification_query))]
	public abstract partial class Concatenatable_query : Utility_query {
		
		private PLM_query[] next_queryField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("Next_query", Order=0)]
		public PLM_query[] Next_query {
			get {
				return this.next_queryField;
			}
			set {
				this.next_queryField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/proxy")]
	public partial class Proxy_query : Concatenatable_query {
		
		private string uidField;
		
		private byte[] opaque_server_dataField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public string uid {
			get {
				return this.uidField;
			}
			set {
				this.uidField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
		public byte[] opaque_server_data {
			get {
				return this.opaque_server_dataField;
			}
			set {
				this.opaque_server_dataField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/utility")]
	public partial class Concatenated_query : Concatenatable_query {
		
		private PLM_query first_queryField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public PLM_query First_query {
			get {
				return this.first_queryField;
			}
			set {
				this.first_queryField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/specific")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Person_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_version_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_definition_instance_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_request_scope_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_request_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_order_is_controlling_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_order_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_request_activity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Project_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_structure_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_identification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_class_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Person_in_organization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Organization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Objects_by_uids_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Object_by_uid_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_version_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_use_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_classification_hierarchy_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_classification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(File_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(File_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(External_model_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Event_reference_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Effectivity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Effectivity_assignment_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_version_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_representation_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_classification_hierarchy_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_classification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Design_discipline_item_definition_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Complex_product_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Class_structure_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_file_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Assembly_structure_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Assembly_component_placement_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Application_context_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_resolved_request_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_authorization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_element_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Work_request_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Person_in_organization_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Organization_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Geometric_model_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_structure_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Approval_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Activity_relationship_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Query_with_relating_type_predicate))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Simple_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Project_assignment_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_instance_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Configuration_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_project_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_process_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_person_organization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_general_classification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_item_property_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_effectivity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_document_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_date_time_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_date_organization_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_classification_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_approval_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Associated_activity_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Alternative_solution_query))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Alias_identification_query))]
	public abstract partial class Specific_query : Concatenatable_query {
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/specific")]
	public partial class Work_request_scope_query : Specific_query {
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/specific")]
	public partial class Work_request_query : Specific_query {
		
		private string idField;
		
		private string id_scopeField;
		
		private string request_typeField;
		
		private string statusField;
		
		private string version_idField;
		
		private string classification_roleField;
		
		private string classification_idField;
		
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
		public string Id_scope {
			get {
				return this.id_scopeField;
			}
			set {
				this.id_scopeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public string Request_type {
			get {
				return this.request_typeField;
			}
			set {
				this.request_typeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public string Status {
			get {
				return this.statusField;
			}
			set {
				this.statusField = value;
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
		[System.Xml.Serialization.XmlElementAttribute(Order=5)]
		public string Classification_role {
			get {
				return this.classification_roleField;
			}
			set {
				this.classification_roleField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=6)]
		public string Classification_id {
			get {
				return this.classification_idField;
			}
			set {
				this.classification_idField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/specific")]
	public partial class Work_order_is_controlling_query : Specific_query {
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/specific")]
	public partial class Work_order_query : Specific_query {
		
		private string idField;
		
		private string id_scopeField;
		
		private string work_order_typeField;
		
		private string version_idField;
		
		private string classification_roleField;
		
		private string classification_idField;
		
		private string descriptionField;
		
		private string description_languageField;
		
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
		public string Id_scope {
			get {
				return this.id_scopeField;
			}
			set {
				this.id_scopeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public string Work_order_type {
			get {
				return this.work_order_typeField;
			}
			set {
				this.work_order_typeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public string Version_id {
			get {
				return this.version_idField;
			}
			set {
				this.version_idField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=4)]
		public string Classification_role {
			get {
				return this.classification_roleField;
			}
			set {
				this.classification_roleField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=5)]
		public string Classification_id {
			get {
				return this.classification_idField;
			}
			set {
				this.classification_idField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=6)]
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=7)]
		public string Description_language {
			get {
				return this.description_languageField;
			}
			set {
				this.description_languageField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/specific")]
	public partial class Work_request_activity_query : Specific_query {
		
		private string activity_typeField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public string Activity_type {
			get {
				return this.activity_typeField;
			}
			set {
				this.activity_typeField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/specific")]
	public partial class Project_query : Specific_query {
		
		private string idField;
		
		private string id_scopeField;
		
		private string nameField;
		
		private string name_languageField;
		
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
		public string Id_scope {
			get {
				return this.id_scopeField;
			}
			set {
				this.id_scopeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public string Name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="language", Order=3)]
		public string Name_language {
			get {
				return this.name_languageField;
			}
			set {
				this.name_languageField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/specific")]
	public partial class Product_structure_query : Specific_query {
		
		private string relation_typeField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public string Relation_type {
			get {
				return this.relation_typeField;
			}
			set {
				this.relation_typeField = value;
			}
		}
	}
}
