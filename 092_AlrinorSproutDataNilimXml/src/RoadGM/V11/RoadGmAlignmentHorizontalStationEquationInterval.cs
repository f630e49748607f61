namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontalStationEquationInterval {
        
        private double mainField;
        
        private double subField;
        
        private bool subFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Main {
            get {
                return this.mainField;
            }
            set {
                this.mainField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Sub {
            get {
                return this.subField;
            }
            set {
                this.subField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SubSpecified {
            get {
                return this.subFieldSpecified;
            }
            set {
                this.subFieldSpecified = value;
            }
        }
    }
}
