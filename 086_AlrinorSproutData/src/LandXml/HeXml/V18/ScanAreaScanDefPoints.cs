namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ScanAreaScanDefPoints {
        
        private double horizAngleField;
        
        private double zenithAngleField;
        
        private double horizDistanceField;
        
        private bool horizDistanceFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizAngle {
            get {
                return this.horizAngleField;
            }
            set {
                this.horizAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double zenithAngle {
            get {
                return this.zenithAngleField;
            }
            set {
                this.zenithAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizDistance {
            get {
                return this.horizDistanceField;
            }
            set {
                this.horizDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizDistanceSpecified {
            get {
                return this.horizDistanceFieldSpecified;
            }
            set {
                this.horizDistanceFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistanceInSairSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DistanceInSair { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double IncrementHz { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double IncrementVz { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertAngle { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Distance { get; set; }
    }
}
