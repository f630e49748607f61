namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TPSImageExteriorOrientation {
        
        private double projectionCenterXField;
        
        private double projectionCenterYField;
        
        private double projectionCenterZField;
        
        private double phiField;
        
        private double thetaField;
        
        private double kappaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterX {
            get {
                return this.projectionCenterXField;
            }
            set {
                this.projectionCenterXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterY {
            get {
                return this.projectionCenterYField;
            }
            set {
                this.projectionCenterYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterZ {
            get {
                return this.projectionCenterZField;
            }
            set {
                this.projectionCenterZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Phi {
            get {
                return this.phiField;
            }
            set {
                this.phiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Theta {
            get {
                return this.thetaField;
            }
            set {
                this.thetaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Kappa {
            get {
                return this.kappaField;
            }
            set {
                this.kappaField = value;
            }
        }
    }
}
