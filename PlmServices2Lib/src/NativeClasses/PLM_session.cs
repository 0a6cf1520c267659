// Hand-written stand-ins for proxy types of the PLM Services 2.0 interface that the generated
// files of this folder name but do not hold: session, signature and descriptor types, with only
// the members that the code uses.

namespace PlmServices2Lib.NativeClasses {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/services/parameter")]
    public class Session_id {

        /// <summary>
        /// XmlText makes the id the text content of the session_id element rather than a child
        /// element.
        /// </summary>
        [XmlText()]
        public string Value { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/services/parameter")]
    public class Signature {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/core")]
    public class PLM_session {

        /// <summary>
        /// Once one member has an Order, XmlSerializer requires one on every element member of the
        /// type; a new property needs the next number.
        /// </summary>
        [XmlElement(Order=0)]
        public string Id { get; set; }

        /// <summary>
        /// Written with the schema type anyURI; the value stays a plain string.
        /// </summary>
        [XmlElement(DataType="anyURI", Order=1)]
        public string Location { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/core")]
    public class PLM_processing_information {
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/core")]
    public class PLM_properties_descriptor {

        [XmlElement(Order=0)]
        public string Name { get; set; }

        [XmlElement(Order=1)]
        public string Description { get; set; }

        /// <summary>
        /// Each descriptor is its own Descriptor element, with no enclosing array element.
        /// </summary>
        [XmlElement("Descriptor", Order=2)]
        public PLM_property_descriptor[] Descriptor { get; set; }
    }

    [System.SerializableAttribute()]
    [XmlType(Namespace="urn:omg.org/plm20/computational/core")]
    public class PLM_property_descriptor {

        [XmlElement(Order=0)]
        public string Name { get; set; }

        [XmlElement(Order=1)]
        public string Type { get; set; }

        [XmlElement(Order=2)]
        public string Pattern { get; set; }

        [XmlElement(Order=3)]
        public string Description { get; set; }

        /// <summary>
        /// A bool is always written, false when unset, unlike the string members, which are left
        /// out when null.
        /// </summary>
        [XmlElement(Order=4)]
        public bool Required { get; set; }

        [XmlElement(Order=5)]
        public string Enabled_when_true { get; set; }

        [XmlElement(Order=6)]
        public string Enabled_when_not_true { get; set; }

        [XmlElement(Order=7)]
        public string Display_name { get; set; }

        [XmlElement(Order=8)]
        public string Initial_value { get; set; }
    }
}
