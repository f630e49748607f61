namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class Pnts {
        
        private P[] pField;
        
        [System.Xml.Serialization.XmlElementAttribute("P", Order=0)]
        public P[] P {
            get {
                return this.pField;
            }
            set {
                this.pField = value;
            }
        }

        public bool PSpecified
        {
            get
            {
                return !object.Equals(pField, null);
            }
        }
    }
}
