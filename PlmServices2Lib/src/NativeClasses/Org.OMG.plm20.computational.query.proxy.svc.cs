namespace PlmServices2Lib.NativeClasses {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.648")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:omg.org/plm20/computational/query/proxy")]
    public partial class PLM_proxy_container : PLM_container {
        
        private PLM_proxy_object[] pLM_proxy_objectField;
        
        [System.Xml.Serialization.XmlElementAttribute("PLM_proxy_object", Order=0)]
        public PLM_proxy_object[] PLM_proxy_object {
            get {
                return this.pLM_proxy_objectField;
            }
            set {
                this.pLM_proxy_objectField = value;
            }
        }
    }
}
