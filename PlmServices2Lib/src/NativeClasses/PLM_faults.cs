// Hand-written stand-ins for proxy types of the PLM Services 2.0 interface that the generated
// files of this folder name but do not hold (the interface's WSDL/XSD is not in the repository).
// Only the members that the code uses; a class that is only named in an XmlInclude attribute is
// empty and derives from the class its siblings derive from.

namespace PlmServices2Lib.NativeClasses {
    using System.Runtime.Serialization;

    [DataContract(Name="Authorization_exception", Namespace="urn:omg.org/plm20/computational/exception")]
    public class Authorization_exception : PLM_exception {
    }

    [DataContract(Name="Unsupported_pattern_exception", Namespace="urn:omg.org/plm20/computational/exception")]
    public class Unsupported_pattern_exception : PLM_exception {
    }

}