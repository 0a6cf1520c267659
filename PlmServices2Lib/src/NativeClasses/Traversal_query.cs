namespace PlmServices2Lib.NativeClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_traversal_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ECR_traversal_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ECO_traversal_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_traversal_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_traversal_query))]
    public abstract partial class Traversal_query : Pdtnet_query {
        
        private string uidField;

private byte[] opaque_server_dataField;

[System.Xml.Serialization.XmlElementAttribute(Order=0)]
public string uid {
    get {
        return this.uidField;
    }
    set {
        this.uidField = value;
    }
}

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

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
public partial class ECR_traversal_query : Traversal_query {
    
    private string relation_typeField;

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

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
public partial class ECO_traversal_query : Traversal_query {
    
    private string relation_typeField;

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

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
public partial class Product_traversal_query : Traversal_query {
    
    private string relation_typeField;

private bool inverse_directionField;

private bool inverse_directionFieldSpecified;

[System.Xml.Serialization.XmlElementAttribute(Order=0)]
public string Relation_type {
    get {
        return this.relation_typeField;
    }
    set {
        this.relation_typeField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=1)]
public bool Inverse_direction {
    get {
        return this.inverse_directionField;
    }
    set {
        this.inverse_directionField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Inverse_directionSpecified {
    get {
        return this.inverse_directionFieldSpecified;
    }
    set {
        this.inverse_directionFieldSpecified = value;
    }
}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
public partial class Item_traversal_query : Traversal_query {
    
    private bool inverse_directionField;

private bool inverse_directionFieldSpecified;

[System.Xml.Serialization.XmlElementAttribute(Order=0)]
public bool Inverse_direction {
    get {
        return this.inverse_directionField;
    }
    set {
        this.inverse_directionField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Inverse_directionSpecified {
    get {
        return this.inverse_directionFieldSpecified;
    }
    set {
        this.inverse_directionFieldSpecified = value;
    }
}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
public partial class Document_traversal_query : Traversal_query {
    
    private string relation_typeField;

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
