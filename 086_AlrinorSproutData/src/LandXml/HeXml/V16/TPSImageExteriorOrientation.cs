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

        private double omegaField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Omega {
            get {
                return this.omegaField;
            }
            set {
                this.omegaField = value;
            }
        }

        private bool exteriorField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Exterior {
            get {
                return this.exteriorField;
            }
            set {
                this.exteriorField = value;
            }
        }

        private double posXField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PosX {
            get {
                return this.posXField;
            }
            set {
                this.posXField = value;
            }
        }

        private double posYField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PosY {
            get {
                return this.posYField;
            }
            set {
                this.posYField = value;
            }
        }

        private double posZField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PosZ {
            get {
                return this.posZField;
            }
            set {
                this.posZField = value;
            }
        }

        private bool unknownProjectionCenterZField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool UnknownProjectionCenterZ {
            get {
                return this.unknownProjectionCenterZField;
            }
            set {
                this.unknownProjectionCenterZField = value;
            }
        }
    }
}
