namespace PlmServices2Lib.NativeClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
    public partial class Item_selection_query : Pdtnet_query {
        
        private string nameField;

private string idField;

private string version_idField;

private string classification_nameField;

private bool omit_versionsField;

private bool omit_versionsFieldSpecified;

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
public string Version_id {
    get {
        return this.version_idField;
    }
    set {
        this.version_idField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=3)]
public string Classification_name {
    get {
        return this.classification_nameField;
    }
    set {
        this.classification_nameField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=4)]
public bool Omit_versions {
    get {
        return this.omit_versionsField;
    }
    set {
        this.omit_versionsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Omit_versionsSpecified {
    get {
        return this.omit_versionsFieldSpecified;
    }
    set {
        this.omit_versionsFieldSpecified = value;
    }
}
}
}
