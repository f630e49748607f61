namespace Alrinor.Sprout.Data.LandXml.HeXml.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.1", IsNullable=false)]
    public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults {
        
        private double deltaHzDistField;
        
        private double deltaHgtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHzDist {
            get {
                return this.deltaHzDistField;
            }
            set {
                this.deltaHzDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaHgt {
            get {
                return this.deltaHgtField;
            }
            set {
                this.deltaHgtField = value;
            }
        }
    }
}
