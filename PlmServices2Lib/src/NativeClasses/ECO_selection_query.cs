namespace PlmServices2Lib.NativeClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
    public partial class ECO_selection_query : Pdtnet_query {
        
        private string idField;

private string work_order_typeField;

private string version_idField;

private string classification_roleField;

private string classification_idField;

private string descriptionField;

[System.Xml.Serialization.XmlElementAttribute(Order=0)]
public string Id {
    get {
        return this.idField;
    }
    set {
        this.idField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=1)]
public string Work_order_type {
    get {
        return this.work_order_typeField;
    }
    set {
        this.work_order_typeField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=2)]
public string Version_id {
    get {
        return this.version_idField;
    }
    set {
        this.version_idField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=3)]
public string Classification_role {
    get {
        return this.classification_roleField;
    }
    set {
        this.classification_roleField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=4)]
public string Classification_id {
    get {
        return this.classification_idField;
    }
    set {
        this.classification_idField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=5)]
public string Description {
    get {
        return this.descriptionField;
    }
    set {
        this.descriptionField = value;
    }
}
}
}
