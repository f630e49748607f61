namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLSurveyTPSCalibration {
        
        private HexagonLandXMLSurveyTPSCalibrationCameraInfo[] cameraInfoField;
        
        private HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[] interiorOrientationField;
        
        private HexagonLandXMLSurveyTPSCalibrationChipWindow[] chipWindowField;
        
        private string instrumentDetailsIDField;
        
        private double compLongitudinalField;
        
        private bool compLongitudinalFieldSpecified;
        
        private double compTransversalField;
        
        private bool compTransversalFieldSpecified;
        
        private double verticalIndexErrorField;
        
        private bool verticalIndexErrorFieldSpecified;
        
        private double collimHzErrorField;
        
        private bool collimHzErrorFieldSpecified;
        
        private double tiltAxisErrorField;
        
        private bool tiltAxisErrorFieldSpecified;
        
        private double aTRHzErrorField;
        
        private bool aTRHzErrorFieldSpecified;
        
        private double aTRVErrorField;
        
        private bool aTRVErrorFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("CameraInfo", Order=0)]
        public HexagonLandXMLSurveyTPSCalibrationCameraInfo[] CameraInfo {
            get {
                return this.cameraInfoField;
            }
            set {
                this.cameraInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InteriorOrientation", Order=1)]
        public HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[] InteriorOrientation {
            get {
                return this.interiorOrientationField;
            }
            set {
                this.interiorOrientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ChipWindow", Order=2)]
        public HexagonLandXMLSurveyTPSCalibrationChipWindow[] ChipWindow {
            get {
                return this.chipWindowField;
            }
            set {
                this.chipWindowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string instrumentDetailsID {
            get {
                return this.instrumentDetailsIDField;
            }
            set {
                this.instrumentDetailsIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double compLongitudinal {
            get {
                return this.compLongitudinalField;
            }
            set {
                this.compLongitudinalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool compLongitudinalSpecified {
            get {
                return this.compLongitudinalFieldSpecified;
            }
            set {
                this.compLongitudinalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double compTransversal {
            get {
                return this.compTransversalField;
            }
            set {
                this.compTransversalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool compTransversalSpecified {
            get {
                return this.compTransversalFieldSpecified;
            }
            set {
                this.compTransversalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double verticalIndexError {
            get {
                return this.verticalIndexErrorField;
            }
            set {
                this.verticalIndexErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool verticalIndexErrorSpecified {
            get {
                return this.verticalIndexErrorFieldSpecified;
            }
            set {
                this.verticalIndexErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double collimHzError {
            get {
                return this.collimHzErrorField;
            }
            set {
                this.collimHzErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool collimHzErrorSpecified {
            get {
                return this.collimHzErrorFieldSpecified;
            }
            set {
                this.collimHzErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tiltAxisError {
            get {
                return this.tiltAxisErrorField;
            }
            set {
                this.tiltAxisErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tiltAxisErrorSpecified {
            get {
                return this.tiltAxisErrorFieldSpecified;
            }
            set {
                this.tiltAxisErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double aTRHzError {
            get {
                return this.aTRHzErrorField;
            }
            set {
                this.aTRHzErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aTRHzErrorSpecified {
            get {
                return this.aTRHzErrorFieldSpecified;
            }
            set {
                this.aTRHzErrorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double aTRVError {
            get {
                return this.aTRVErrorField;
            }
            set {
                this.aTRVErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aTRVErrorSpecified {
            get {
                return this.aTRVErrorFieldSpecified;
            }
            set {
                this.aTRVErrorFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }
    }
}
