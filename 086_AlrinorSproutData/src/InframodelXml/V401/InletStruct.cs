namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class InletStruct {
        
        private Feature[] featureField;
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", Order=0)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }

        public bool FeatureSpecified {
            get {
                return !object.Equals(this.featureField, null);
            }
        }
    }
}
