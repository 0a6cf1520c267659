// Hand-written stand-ins for proxy types of the PLM Services 2.0 interface that the generated
// files of this folder name but do not hold (the interface's WSDL/XSD is not in the repository).
// Only the members that the code uses; a class that is only named in an XmlInclude attribute is
// empty and derives from the class its siblings derive from.

namespace PlmServices2Lib.NativeClasses {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/core")]
    public abstract partial class PLM_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Activity_method : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Address : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Alias_identification : PLM_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Alternative_solution : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Application_context : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Approval_status : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Axis1_placement : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Axis2_placement_2d : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Axis2_placement_3d : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Axis_placement : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Cartesian_coordinate_space : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Cartesian_coordinate_space_2d : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Cartesian_coordinate_space_3d : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Cartesian_point : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Centre_of_mass : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Certification : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Classification_attribute : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Classification_system : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Complex_product : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Contract : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Cost_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Data_environment : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Date_time : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Descriptive_specification : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Design_constraint : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Design_constraint_version : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Digital_file : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Direction : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Document : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Document_assignment : PLM_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Document_content_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Document_creation_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Document_file : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Document_format_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Document_location_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Document_size_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Document_structure : PLM_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Document_type_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Document_version_relationship : PLM_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Duration : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Duration_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Effectivity : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Event_reference : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Explicit_transformation_2d : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Explicit_transformation_3d : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class External_library_reference : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Final_solution : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class General_classification : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class General_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class General_shape_dependent_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Geometric_model : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Geometric_model_version : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Hardcopy : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Implicit_transformation_2d : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Implicit_transformation_3d : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Interval_of_time : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Item : PLM_root_object {
        /// <summary>
        /// Once one member of a class sets Order, XmlSerializer requires every other serialized
        /// element member of that class to set it as well, so any member added here needs its own
        /// Order. CostCenterConnector reads this property as item.Name.Value for each returned
        /// item.
        /// </summary>
        [XmlElement(Order=0)]
        public Translatable_string Name { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Item_shape : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Language : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Mass_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Material : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Material_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Model_property_value : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Moments_of_inertia : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Named_size : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Numerical_value : Value_with_unit {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Organization : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Person : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Physical_instance : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Plib_class_reference : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Plib_property_reference : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Process_operation_definition : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Process_plan : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Process_plan_version : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Product_class : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Product_component : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Product_function : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Project : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Property_value_representation : PLM_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Quality_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Rectangular_size : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Recyclability_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Retention_period : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Security_level : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Shape_dependent_property : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Simple_property_association : PLM_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Specific_document_classification : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Specific_item_classification : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Specification : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Specification_category : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Specification_expression : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class String_value : Property_value {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Supplier_solution : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Technical_solution : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Transformation : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Transformation_2d : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Transformation_3d : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Translations : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Unit : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Value_limit : Value_with_unit {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Value_list : Property_value {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Value_range : Value_with_unit {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Work_order : PLM_root_object {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/informational/model")]
    public partial class Work_request_relationship : PLM_object {
    }

}
