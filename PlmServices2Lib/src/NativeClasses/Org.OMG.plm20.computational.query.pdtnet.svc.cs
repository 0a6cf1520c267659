namespace PlmServices2Lib.NativeClasses {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ECR_selection_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ECO_selection_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_selection_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_selection_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_selection_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(General_detail_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ECR_detail_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ECO_detail_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_detail_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_detail_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_detail_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Traversal_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ECR_traversal_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ECO_traversal_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Product_traversal_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Item_traversal_query))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Document_traversal_query))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
    public abstract partial class Pdtnet_query : PLM_query {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/pdtnet")]
    public partial class ECR_selection_query : Pdtnet_query {
        
        private string idField;
        
        private string request_typeField;
        
        private string statusField;
        
        private string version_idField;
        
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
        public string Request_type {
            get {
                return this.request_typeField;
            }
            set {
                this.request_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Version_id {
            get {
                return this.version_idField;
            }
            set {
                this.version_idField = value;
            }
        }
    }
}
