namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ScanDefPoints", Order=0)]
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
                return this.scanVelocityField;
            }
            set {
                this.scanVelocityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScanVelocitySpecified {
            get {
                return this.scanVelocityFieldSpecified;
            }
            set {
                this.scanVelocityFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinDistance {
            get {
                return this.minDistanceField;
            }
            set {
                this.minDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinDistanceSpecified {
            get {
                return this.minDistanceFieldSpecified;
            }
            set {
                this.minDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxDistance {
            get {
                return this.maxDistanceField;
            }
            set {
                this.maxDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxDistanceSpecified {
            get {
                return this.maxDistanceFieldSpecified;
            }
            set {
                this.maxDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ScanDistFilterType DistanceFilter {
            get {
                return this.distanceFilterField;
            }
            set {
                this.distanceFilterField = value;
            }
        }
        
        /// <remarks/>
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
        public double StartAngleV { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ScanPattern { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RangeThresholdSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RangeThreshold { get; set; }
    }
}
