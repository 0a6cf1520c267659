// Hand-written stand-ins for proxy types of the PLM Services 2.0 interface that the generated
// files of this folder name but do not hold (the interface's WSDL/XSD is not in the repository).
// Only the members that the code uses; a class that is only named in an XmlInclude attribute is
// empty and derives from the class its siblings derive from.

namespace PlmServices2Lib.NativeClasses {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Activity_authorization_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Activity_element_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Activity_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Activity_relationship_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Activity_resolved_request_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Alias_identification_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Alternative_solution_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Application_context_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Approval_relationship_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Assembly_component_placement_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Assembly_structure_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_activity_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_approval_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_classification_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_date_organization_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_date_time_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_document_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_effectivity_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_file_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_general_classification_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_item_property_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_person_organization_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_process_property_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_project_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Associated_property_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/utility")]
    public partial class Batch_query : Utility_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Class_structure_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Complex_product_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Configuration_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Design_discipline_item_definition_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Document_classification_hierarchy_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Document_classification_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Document_property_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Document_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Document_representation_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Document_structure_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Document_version_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Effectivity_assignment_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Effectivity_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Event_reference_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class External_model_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class File_property_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class File_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Geometric_model_relationship_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Item_classification_hierarchy_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Item_classification_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Item_definition_instance_relationship_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Item_instance_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Item_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Item_use_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Item_version_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Item_version_relationship_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Object_by_uid_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Objects_by_uids_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Organization_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Organization_relationship_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Person_in_organization_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Person_in_organization_relationship_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Person_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Product_class_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Product_identification_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Project_assignment_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Query_with_relating_type_predicate : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Relationship_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Simple_property_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/specific")]
    public partial class Work_request_relationship_query : Specific_query {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public partial class X_path : PLM_query {
    }

}