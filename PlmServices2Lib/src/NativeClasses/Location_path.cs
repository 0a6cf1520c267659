namespace PlmServices2Lib.NativeClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/generic")]
    public partial class Location_path : PLM_query {
        
        private Location_step first_stepField;

[System.Xml.Serialization.XmlElementAttribute(Order=0)]
public Location_step First_step {
    get {
        return this.first_stepField;
    }
    set {
        this.first_stepField = value;
    }
}
}
}
