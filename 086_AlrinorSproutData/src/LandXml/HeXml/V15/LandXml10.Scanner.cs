namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class Scan3DTransformationType {
        
        private double rotationXField;
        
        private double rotationYField;
        
        private double rotationZField;
        
        private double shiftdXField;
        
        private double shiftdYField;
        
        private double shiftdZField;
        
        private double scaleXField;
        
        private double scaleYField;
        
        private double scaleZField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationX {
            get {
                return this.rotationXField;
            }
            set {
                this.rotationXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationY {
            get {
                return this.rotationYField;
            }
            set {
                this.rotationYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotationZ {
            get {
                return this.rotationZField;
            }
            set {
                this.rotationZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdX {
            get {
                return this.shiftdXField;
            }
            set {
                this.shiftdXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdY {
            get {
                return this.shiftdYField;
            }
            set {
                this.shiftdYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftdZ {
            get {
                return this.shiftdZField;
            }
            set {
                this.shiftdZField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleX {
            get {
                return this.scaleXField;
            }
            set {
                this.scaleXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleY {
            get {
                return this.scaleYField;
            }
            set {
                this.scaleYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double scaleZ {
            get {
                return this.scaleZField;
            }
            set {
                this.scaleZField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class ScanArea {
        
        private ScanAreaScanDefPoints[] scanDefPointsField;
        
        private double angleResolutionHzField;
        
        private double angleResolutionVField;
        
        private ScanDirectionType scanDirectionField;
        
        private ScanModeType scanModeField;
        
        private ScanRateType scanRateField;
        
        private System.Nullable<double> scanVelocityField;
        
        private System.Nullable<double> minDistanceField;
        
        private System.Nullable<double> maxDistanceField;
        
        private System.Nullable<ScanDistFilterType> distanceFilterField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ScanDefPoints")]
        public ScanAreaScanDefPoints[] ScanDefPoints {
            get {
                return this.scanDefPointsField;
            }
            set {
                this.scanDefPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AngleResolutionHz {
            get {
                return this.angleResolutionHzField;
            }
            set {
                this.angleResolutionHzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AngleResolutionV {
            get {
                return this.angleResolutionVField;
            }
            set {
                this.angleResolutionVField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ScanDirectionType ScanDirection {
            get {
                return this.scanDirectionField;
            }
            set {
                this.scanDirectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ScanModeType ScanMode {
            get {
                return this.scanModeField;
            }
            set {
                this.scanModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ScanRateType ScanRate {
            get {
                return this.scanRateField;
            }
            set {
                this.scanRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ScanVelocity {
            get {
                if((this.scanVelocityField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.scanVelocityField.Value;
                }
            }
            set {
                this.scanVelocityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScanVelocitySpecified {
            get {
                return this.scanVelocityField.HasValue;
            }
            set {
                if((value == false)) {
                    this.scanVelocityField = new System.Nullable<double>();
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinDistance {
            get {
                if((this.minDistanceField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.minDistanceField.Value;
                }
            }
            set {
                this.minDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinDistanceSpecified {
            get {
                return this.minDistanceField.HasValue;
            }
            set {
                if((value == false)) {
                    this.minDistanceField = new System.Nullable<double>();
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxDistance {
            get {
                if((this.maxDistanceField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.maxDistanceField.Value;
                }
            }
            set {
                this.maxDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxDistanceSpecified {
            get {
                return this.maxDistanceField.HasValue;
            }
            set {
                if((value == false)) {
                    this.maxDistanceField = new System.Nullable<double>();
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ScanDistFilterType DistanceFilter {
            get {
                if((this.distanceFilterField.HasValue == false)) {
                    return ScanDistFilterType.None;
                }
                else {
                    return this.distanceFilterField.Value;
                }
            }
            set {
                this.distanceFilterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistanceFilterSpecified {
            get {
                return this.distanceFilterField.HasValue;
            }
            set {
                if((value == false)) {
                    this.distanceFilterField = new System.Nullable<ScanDistFilterType>();
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class ScanAreaScanDefPoints {
        
        private double horizAngleField;
        
        private double zenithAngleField;
        
        private System.Nullable<double> horizDistanceField;
        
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
                if((this.horizDistanceField.HasValue == false)) {
                    return 0;
                }
                else {
                    return this.horizDistanceField.Value;
                }
            }
            set {
                this.horizDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizDistanceSpecified {
            get {
                return this.horizDistanceField.HasValue;
            }
            set {
                if((value == false)) {
                    this.horizDistanceField = new System.Nullable<double>();
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class StationResultsType {
        
        private string stdDevNorthField;
        
        private string stdDevEastField;
        
        private string stdDevHgtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevNorth {
            get {
                return this.stdDevNorthField;
            }
            set {
                this.stdDevNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevEast {
            get {
                return this.stdDevEastField;
            }
            set {
                this.stdDevEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevHgt {
            get {
                return this.stdDevHgtField;
            }
            set {
                this.stdDevHgtField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class HeightResultsType {
        
        private string calcHgtField;
        
        private string diffHgtField;
        
        private string previousHgtField;
        
        private string stdDevHgtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string calcHgt {
            get {
                return this.calcHgtField;
            }
            set {
                this.calcHgtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string diffHgt {
            get {
                return this.diffHgtField;
            }
            set {
                this.diffHgtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string previousHgt {
            get {
                return this.previousHgtField;
            }
            set {
                this.previousHgtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevHgt {
            get {
                return this.stdDevHgtField;
            }
            set {
                this.stdDevHgtField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public partial class OrientationResultsType {
        
        private double stdDevHzOrientationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevHzOrientation {
            get {
                return this.stdDevHzOrientationField;
            }
            set {
                this.stdDevHzOrientationField = value;
            }
        }
    }
}
