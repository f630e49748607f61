namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute("ScanArea", Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=true)]
    public class ScanArea {
        
        private ScanAreaScanDefPoints[] scanDefPointsField;
        
        private double angleResolutionHzField;
        
        private double angleResolutionVField;
        
        private ScanDirectionType scanDirectionField;
        
        private ScanModeType scanModeField;
        
        private ScanRateType scanRateField;
        
        private double scanVelocityField;
        
        private bool scanVelocityFieldSpecified;
        
        private double minDistanceField;
        
        private bool minDistanceFieldSpecified;
        
        private double maxDistanceField;
        
        private bool maxDistanceFieldSpecified;
        
        private ScanDistFilterType distanceFilterField;
        
        private bool distanceFilterFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("ScanDefPoints", Order=0)]
        public ScanAreaScanDefPoints[] ScanDefPoints {
            get {
                return this.scanDefPointsField;
            }
            set {
                this.scanDefPointsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AngleResolutionHz {
            get {
                return this.angleResolutionHzField;
            }
            set {
                this.angleResolutionHzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AngleResolutionV {
            get {
                return this.angleResolutionVField;
            }
            set {
                this.angleResolutionVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ScanDirectionType ScanDirection {
            get {
                return this.scanDirectionField;
            }
            set {
                this.scanDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ScanModeType ScanMode {
            get {
                return this.scanModeField;
            }
            set {
                this.scanModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ScanRateType ScanRate {
            get {
                return this.scanRateField;
            }
            set {
                this.scanRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ScanVelocity {
            get {
                return this.scanVelocityField;
            }
            set {
                this.scanVelocityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScanVelocitySpecified {
            get {
                return this.scanVelocityFieldSpecified;
            }
            set {
                this.scanVelocityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinDistance {
            get {
                return this.minDistanceField;
            }
            set {
                this.minDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinDistanceSpecified {
            get {
                return this.minDistanceFieldSpecified;
            }
            set {
                this.minDistanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxDistance {
            get {
                return this.maxDistanceField;
            }
            set {
                this.maxDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxDistanceSpecified {
            get {
                return this.maxDistanceFieldSpecified;
            }
            set {
                this.maxDistanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ScanDistFilterType DistanceFilter {
            get {
                return this.distanceFilterField;
            }
            set {
                this.distanceFilterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistanceFilterSpecified {
            get {
                return this.distanceFilterFieldSpecified;
            }
            set {
                this.distanceFilterFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HorizontalResolution { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VerticalResolution { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Distance { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class ScanAreaScanDefPoints {
        
        private double horizAngleField;
        
        private double zenithAngleField;
        
        private double horizDistanceField;
        
        private bool horizDistanceFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizAngle {
            get {
                return this.horizAngleField;
            }
            set {
                this.horizAngleField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizDistance {
            get {
                return this.horizDistanceField;
            }
            set {
                this.horizDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizDistanceSpecified {
            get {
                return this.horizDistanceFieldSpecified;
            }
            set {
                this.horizDistanceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distance { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertAngle { get; set; }
    }
}
