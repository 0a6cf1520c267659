namespace PlmServices2Lib.NativeClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
    public partial class Product_selection_query : Pdtnet_query {
        
        private string nameField;

private string idField;

private string complex_product_idField;

private string complex_product_version_idField;

[System.Xml.Serialization.XmlElementAttribute(Order=0)]
public string Name {
    get {
        return this.nameField;
    }
    set {
        this.nameField = value;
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
public string Complex_product_id {
    get {
        return this.complex_product_idField;
    }
    set {
        this.complex_product_idField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=3)]
public string Complex_product_version_id {
    get {
        return this.complex_product_version_idField;
    }
    set {
        this.complex_product_version_idField = value;
    }
}
}
}
