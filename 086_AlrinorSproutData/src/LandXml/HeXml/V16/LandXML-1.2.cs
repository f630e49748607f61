namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=true)]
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

        private double angleResolutionHField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AngleResolutionH {
            get {
                return this.angleResolutionHField;
            }
            set {
                this.angleResolutionHField = value;
            }
        }

        private double firstPointXField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FirstPointX {
            get {
                return this.firstPointXField;
            }
            set {
                this.firstPointXField = value;
            }
        }

        private double firstPointYField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FirstPointY {
            get {
                return this.firstPointYField;
            }
            set {
                this.firstPointYField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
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

        private double vertAngleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vertAngle {
            get {
                return this.vertAngleField;
            }
            set {
                this.vertAngleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=true)]
    public class StationResultsType {
        
        private string stdDevNorthField;
        
        private string stdDevEastField;
        
        private string stdDevHgtField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevNorth {
            get {
                return this.stdDevNorthField;
            }
            set {
                this.stdDevNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevEast {
            get {
                return this.stdDevEastField;
            }
            set {
                this.stdDevEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevHgt {
            get {
                return this.stdDevHgtField;
            }
            set {
                this.stdDevHgtField = value;
            }
        }

        private string delta2DHorzDistField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string delta2DHorzDist {
            get {
                return this.delta2DHorzDistField;
            }
            set {
                this.delta2DHorzDistField = value;
            }
        }

        private string deltaHzDistField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string deltaHzDist {
            get {
                return this.deltaHzDistField;
            }
            set {
                this.deltaHzDistField = value;
            }
        }

        private string dEltaHeightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DEltaHeight {
            get {
                return this.dEltaHeightField;
            }
            set {
                this.dEltaHeightField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=true)]
    public class HeightResultsType {
        
        private string calcHgtField;
        
        private string diffHgtField;
        
        private string previousHgtField;
        
        private string stdDevHgtField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string calcHgt {
            get {
                return this.calcHgtField;
            }
            set {
                this.calcHgtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string diffHgt {
            get {
                return this.diffHgtField;
            }
            set {
                this.diffHgtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string previousHgt {
            get {
                return this.previousHgtField;
            }
            set {
                this.previousHgtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stdDevHgt {
            get {
                return this.stdDevHgtField;
            }
            set {
                this.stdDevHgtField = value;
            }
        }

        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=true)]
    public class OrientationResultsType {
        
        private double stdDevHzOrientationField;
        
        private double orientationCorrectionField;
        
        private bool orientationCorrectionFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stdDevHzOrientation {
            get {
                return this.stdDevHzOrientationField;
            }
            set {
                this.stdDevHzOrientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double orientationCorrection {
            get {
                return this.orientationCorrectionField;
            }
            set {
                this.orientationCorrectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orientationCorrectionSpecified {
            get {
                return this.orientationCorrectionFieldSpecified;
            }
            set {
                this.orientationCorrectionFieldSpecified = value;
            }
        }

        private double directionResultField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double directionResult {
            get {
                return this.directionResultField;
            }
            set {
                this.directionResultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=true)]
    public class UseObservations {
        
        private bool bUseHzField;
        
        private bool bUseHzFieldSpecified;
        
        private bool bUseHzDistField;
        
        private bool bUseHzDistFieldSpecified;
        
        private bool bUseVzField;
        
        private bool bUseVzFieldSpecified;
        
        private bool bUseVzDistField;
        
        private bool bUseVzDistFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseHz {
            get {
                return this.bUseHzField;
            }
            set {
                this.bUseHzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseHzSpecified {
            get {
                return this.bUseHzFieldSpecified;
            }
            set {
                this.bUseHzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseHzDist {
            get {
                return this.bUseHzDistField;
            }
            set {
                this.bUseHzDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseHzDistSpecified {
            get {
                return this.bUseHzDistFieldSpecified;
            }
            set {
                this.bUseHzDistFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseVz {
            get {
                return this.bUseVzField;
            }
            set {
                this.bUseVzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseVzSpecified {
            get {
                return this.bUseVzFieldSpecified;
            }
            set {
                this.bUseVzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bUseVzDist {
            get {
                return this.bUseVzDistField;
            }
            set {
                this.bUseVzDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bUseVzDistSpecified {
            get {
                return this.bUseVzDistFieldSpecified;
            }
            set {
                this.bUseVzDistFieldSpecified = value;
            }
        }
    }
}
