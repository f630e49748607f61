namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=true)]
    public class TPSImage {
        
        private global::Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;
        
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        public global::Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TPSImageExteriorOrientation ExteriorOrientation {
            get {
                return this.exteriorOrientationField;
            }
            set {
                this.exteriorOrientationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InteriorOrient {
            get {
                return this.interiorOrientField;
            }
            set {
                this.interiorOrientField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CameraCalib {
            get {
                return this.cameraCalibField;
            }
            set {
                this.cameraCalibField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ChipWindow {
            get {
                return this.chipWindowField;
            }
            set {
                this.chipWindowField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizAngleSpecified {
            get {
                return this.horizAngleFieldSpecified;
            }
            set {
                this.horizAngleFieldSpecified = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zenithAngleSpecified {
            get {
                return this.zenithAngleFieldSpecified;
            }
            set {
                this.zenithAngleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double InclinationLength {
            get {
                return this.inclinationLengthField;
            }
            set {
                this.inclinationLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double InclinationCross {
            get {
                return this.inclinationCrossField;
            }
            set {
                this.inclinationCrossField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ImageDimensionType Dimension {
            get {
                return this.dimensionField;
            }
            set {
                this.dimensionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string WhiteBalance {
            get {
                return this.whiteBalanceField;
            }
            set {
                this.whiteBalanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExposureTime {
            get {
                return this.exposureTimeField;
            }
            set {
                this.exposureTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApertureSize {
            get {
                return this.apertureSizeField;
            }
            set {
                this.apertureSizeField = value;
            }
        }

        private string interiorOrientationIdField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InteriorOrientationId {
            get {
                return this.interiorOrientationIdField;
            }
            set {
                this.interiorOrientationIdField = value;
            }
        }

        private string chipWindow1IDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string chipWindow1ID {
            get {
                return this.chipWindow1IDField;
            }
            set {
                this.chipWindow1IDField = value;
            }
        }

        private double inclinationOrientationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double InclinationOrientation {
            get {
                return this.inclinationOrientationField;
            }
            set {
                this.inclinationOrientationField = value;
            }
        }

        private string stationInstrumentOnPtField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StationInstrumentOnPt {
            get {
                return this.stationInstrumentOnPtField;
            }
            set {
                this.stationInstrumentOnPtField = value;
            }
        }

        private string resolutionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Resolution {
            get {
                return this.resolutionField;
            }
            set {
                this.resolutionField = value;
            }
        }

        private bool horizDirectionSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizDirectionSpecified {
            get {
                return this.horizDirectionSpecifiedField;
            }
            set {
                this.horizDirectionSpecifiedField = value;
            }
        }

        private double horizDirectionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizDirection {
            get {
                return this.horizDirectionField;
            }
            set {
                this.horizDirectionField = value;
            }
        }
    }
}
