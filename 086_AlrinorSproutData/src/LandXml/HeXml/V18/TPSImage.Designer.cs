namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using Alrinor.Sprout.Data.LandXml.V12;
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TPSImage {
        
        private DocFileRef docFileRefField;
        
        private TPSImageExteriorOrientation exteriorOrientationField;
        
        private string uniqueIDField;
        
        private string interiorOrientField;
        
        private string cameraCalibField;
        
        private string chipWindowField;
        
        private double horizAngleField;
        
        private bool horizAngleFieldSpecified;
        
        private double zenithAngleField;
        
        private bool zenithAngleFieldSpecified;
        
        private double inclinationLengthField;
        
        private double inclinationCrossField;
        
        private string widthField;
        
        private string heightField;
        
        private ImageDimensionType dimensionField;
        
        private string whiteBalanceField;
        
        private string exposureTimeField;

        private string apertureSizeField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        public DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TPSImageExteriorOrientation ExteriorOrientation {
            get {
                return this.exteriorOrientationField;
            }
            set {
                this.exteriorOrientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InteriorOrient {
            get {
                return this.interiorOrientField;
            }
            set {
                this.interiorOrientField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CameraCalib {
            get {
                return this.cameraCalibField;
            }
            set {
                this.cameraCalibField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ChipWindow {
            get {
                return this.chipWindowField;
            }
            set {
                this.chipWindowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizAngle {
            get {
                return this.horizAngleField;
            }
            set {
                this.horizAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizAngleSpecified {
            get {
                return this.horizAngleFieldSpecified;
            }
            set {
                this.horizAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double zenithAngle {
            get {
                return this.zenithAngleField;
            }
            set {
                this.zenithAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zenithAngleSpecified {
            get {
                return this.zenithAngleFieldSpecified;
            }
            set {
                this.zenithAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double InclinationLength {
            get {
                return this.inclinationLengthField;
            }
            set {
                this.inclinationLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double InclinationCross {
            get {
                return this.inclinationCrossField;
            }
            set {
                this.inclinationCrossField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ImageDimensionType Dimension {
            get {
                return this.dimensionField;
            }
            set {
                this.dimensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string WhiteBalance {
            get {
                return this.whiteBalanceField;
            }
            set {
                this.whiteBalanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExposureTime {
            get {
                return this.exposureTimeField;
            }
            set {
                this.exposureTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApertureSize {
            get {
                return this.apertureSizeField;
            }
            set {
                this.apertureSizeField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ICRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MatchPointsRef { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AspectSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Aspect { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TiltSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Tilt { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TPSImageExteriorOrientation {
        
        private double projectionCenterXField;
        
        private double projectionCenterYField;
        
        private double projectionCenterZField;
        
        private double phiField;
        
        private double thetaField;

        private double kappaField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterX {
            get {
                return this.projectionCenterXField;
            }
            set {
                this.projectionCenterXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterY {
            get {
                return this.projectionCenterYField;
            }
            set {
                this.projectionCenterYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ProjectionCenterZ {
            get {
                return this.projectionCenterZField;
            }
            set {
                this.projectionCenterZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Phi {
            get {
                return this.phiField;
            }
            set {
                this.phiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Theta {
            get {
                return this.thetaField;
            }
            set {
                this.thetaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Kappa {
            get {
                return this.kappaField;
            }
            set {
                this.kappaField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Omega { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPointX { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PrincipalPointY { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Azimuth { get; set; }
    }
}
