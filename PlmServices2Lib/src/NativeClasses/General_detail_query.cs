namespace PlmServices2Lib.NativeClasses {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ECO_detail_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_detail_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_detail_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_detail_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ECR_detail_query))]
    public partial class General_detail_query : Pdtnet_query {
        
        private string[] uidsField;

private string[] relating_type_nameField;

private bool add_aliasesField;

private bool add_aliasesFieldSpecified;

private string alias_idField;

private bool add_authorizationsField;

private bool add_authorizationsFieldSpecified;

private string authorization_roleField;

private bool add_datesField;

private bool add_datesFieldSpecified;

private string date_roleField;

private bool add_propertiesField;

private bool add_propertiesFieldSpecified;

private string property_nameField;

private bool add_classificationsField;

private bool add_classificationsFieldSpecified;

private string classification_roleField;

private bool add_approvalsField;

private bool add_approvalsFieldSpecified;

private string approval_levelField;

private bool add_activitiesField;

private bool add_activitiesFieldSpecified;

private string activity_roleField;

private bool add_effectivitiesField;

private bool add_effectivitiesFieldSpecified;

private string effectivity_roleField;

[System.Xml.Serialization.XmlElementAttribute("uids", Order=0)]
public string[] uids {
    get {
        return this.uidsField;
    }
    set {
        this.uidsField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute("Relating_type_name", Order=1)]
public string[] Relating_type_name {
    get {
        return this.relating_type_nameField;
    }
    set {
        this.relating_type_nameField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=2)]
public bool Add_aliases {
    get {
        return this.add_aliasesField;
    }
    set {
        this.add_aliasesField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_aliasesSpecified {
    get {
        return this.add_aliasesFieldSpecified;
    }
    set {
        this.add_aliasesFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=3)]
public string Alias_id {
    get {
        return this.alias_idField;
    }
    set {
        this.alias_idField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=4)]
public bool Add_authorizations {
    get {
        return this.add_authorizationsField;
    }
    set {
        this.add_authorizationsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_authorizationsSpecified {
    get {
        return this.add_authorizationsFieldSpecified;
    }
    set {
        this.add_authorizationsFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=5)]
public string Authorization_role {
    get {
        return this.authorization_roleField;
    }
    set {
        this.authorization_roleField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=6)]
public bool Add_dates {
    get {
        return this.add_datesField;
    }
    set {
        this.add_datesField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_datesSpecified {
    get {
        return this.add_datesFieldSpecified;
    }
    set {
        this.add_datesFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=7)]
public string Date_role {
    get {
        return this.date_roleField;
    }
    set {
        this.date_roleField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=8)]
public bool Add_properties {
    get {
        return this.add_propertiesField;
    }
    set {
        this.add_propertiesField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_propertiesSpecified {
    get {
        return this.add_propertiesFieldSpecified;
    }
    set {
        this.add_propertiesFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=9)]
public string Property_name {
    get {
        return this.property_nameField;
    }
    set {
        this.property_nameField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=10)]
public bool Add_classifications {
    get {
        return this.add_classificationsField;
    }
    set {
        this.add_classificationsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_classificationsSpecified {
    get {
        return this.add_classificationsFieldSpecified;
    }
    set {
        this.add_classificationsFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=11)]
public string Classification_role {
    get {
        return this.classification_roleField;
    }
    set {
        this.classification_roleField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=12)]
public bool Add_approvals {
    get {
        return this.add_approvalsField;
    }
    set {
        this.add_approvalsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_approvalsSpecified {
    get {
        return this.add_approvalsFieldSpecified;
    }
    set {
        this.add_approvalsFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=13)]
public string Approval_level {
    get {
        return this.approval_levelField;
    }
    set {
        this.approval_levelField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=14)]
public bool Add_activities {
    get {
        return this.add_activitiesField;
    }
    set {
        this.add_activitiesField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_activitiesSpecified {
    get {
        return this.add_activitiesFieldSpecified;
    }
    set {
        this.add_activitiesFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=15)]
public string Activity_role {
    get {
        return this.activity_roleField;
    }
    set {
        this.activity_roleField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=16)]
public bool Add_effectivities {
    get {
        return this.add_effectivitiesField;
    }
    set {
        this.add_effectivitiesField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_effectivitiesSpecified {
    get {
        return this.add_effectivitiesFieldSpecified;
    }
    set {
        this.add_effectivitiesFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=17)]
public string Effectivity_role {
    get {
        return this.effectivity_roleField;
    }
    set {
        this.effectivity_roleField = value;
    }
}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
public partial class ECR_detail_query : General_detail_query {
    
    private bool add_documentsField;

private bool add_documentsFieldSpecified;

private string document_roleField;

[System.Xml.Serialization.XmlElementAttribute(Order=0)]
public bool Add_documents {
    get {
        return this.add_documentsField;
    }
    set {
        this.add_documentsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_documentsSpecified {
    get {
        return this.add_documentsFieldSpecified;
    }
    set {
        this.add_documentsFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=1)]
public string Document_role {
    get {
        return this.document_roleField;
    }
    set {
        this.document_roleField = value;
    }
}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
public partial class ECO_detail_query : General_detail_query {
    
    private bool add_documentsField;

private bool add_documentsFieldSpecified;

private string document_roleField;

[System.Xml.Serialization.XmlElementAttribute(Order=0)]
public bool Add_documents {
    get {
        return this.add_documentsField;
    }
    set {
        this.add_documentsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_documentsSpecified {
    get {
        return this.add_documentsFieldSpecified;
    }
    set {
        this.add_documentsFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=1)]
public string Document_role {
    get {
        return this.document_roleField;
    }
    set {
        this.document_roleField = value;
    }
}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
public partial class Product_detail_query : General_detail_query {
    
    private bool add_documentsField;

private bool add_documentsFieldSpecified;

private string document_roleField;

private bool add_configurationsField;

private bool add_configurationsFieldSpecified;

private string configuration_typeField;

[System.Xml.Serialization.XmlElementAttribute(Order=0)]
public bool Add_documents {
    get {
        return this.add_documentsField;
    }
    set {
        this.add_documentsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_documentsSpecified {
    get {
        return this.add_documentsFieldSpecified;
    }
    set {
        this.add_documentsFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=1)]
public string Document_role {
    get {
        return this.document_roleField;
    }
    set {
        this.document_roleField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=2)]
public bool Add_configurations {
    get {
        return this.add_configurationsField;
    }
    set {
        this.add_configurationsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_configurationsSpecified {
    get {
        return this.add_configurationsFieldSpecified;
    }
    set {
        this.add_configurationsFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=3)]
public string Configuration_type {
    get {
        return this.configuration_typeField;
    }
    set {
        this.configuration_typeField = value;
    }
}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
public partial class Item_detail_query : General_detail_query {
    
    private string classification_nameField;

private bool add_documentsField;

private bool add_documentsFieldSpecified;

private string document_roleField;

private bool add_version_relationshipsField;

private bool add_version_relationshipsFieldSpecified;

private string version_relationship_typeField;

private bool add_placementsField;

private bool add_placementsFieldSpecified;

[System.Xml.Serialization.XmlElementAttribute(Order=0)]
public string Classification_name {
    get {
        return this.classification_nameField;
    }
    set {
        this.classification_nameField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=1)]
public bool Add_documents {
    get {
        return this.add_documentsField;
    }
    set {
        this.add_documentsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_documentsSpecified {
    get {
        return this.add_documentsFieldSpecified;
    }
    set {
        this.add_documentsFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=2)]
public string Document_role {
    get {
        return this.document_roleField;
    }
    set {
        this.document_roleField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=3)]
public bool Add_version_relationships {
    get {
        return this.add_version_relationshipsField;
    }
    set {
        this.add_version_relationshipsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_version_relationshipsSpecified {
    get {
        return this.add_version_relationshipsFieldSpecified;
    }
    set {
        this.add_version_relationshipsFieldSpecified = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=4)]
public string Version_relationship_type {
    get {
        return this.version_relationship_typeField;
    }
    set {
        this.version_relationship_typeField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=5)]
public bool Add_placements {
    get {
        return this.add_placementsField;
    }
    set {
        this.add_placementsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_placementsSpecified {
    get {
        return this.add_placementsFieldSpecified;
    }
    set {
        this.add_placementsFieldSpecified = value;
    }
}
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
public partial class Document_detail_query : General_detail_query {
    
    private string classification_nameField;

private bool add_versionsField;

private bool add_versionsFieldSpecified;

private string version_idField;

private bool add_representationsField;

private bool add_representationsFieldSpecified;

[System.Xml.Serialization.XmlElementAttribute(Order=0)]
public string Classification_name {
    get {
        return this.classification_nameField;
    }
    set {
        this.classification_nameField = value;
    }
}

[System.Xml.Serialization.XmlElementAttribute(Order=1)]
public bool Add_versions {
    get {
        return this.add_versionsField;
    }
    set {
        this.add_versionsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_versionsSpecified {
    get {
        return this.add_versionsFieldSpecified;
    }
    set {
        this.add_versionsFieldSpecified = value;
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
public bool Add_representations {
    get {
        return this.add_representationsField;
    }
    set {
        this.add_representationsField = value;
    }
}

[System.Xml.Serialization.XmlIgnoreAttribute()]
public bool Add_representationsSpecified {
    get {
        return this.add_representationsFieldSpecified;
    }
    set {
        this.add_representationsFieldSpecified = value;
    }
}
}
}
