namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;
    using System.Xml;
    using System;
    using System.ComponentModel;



    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo {
        
        private QuaternionType attitudeQuaternionField;
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity angularVelocityField;

        private HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm leverArmField;
        
        private double tiltField;
        
        private double tiltQualityField;
        
        private bool tiltQualityFieldSpecified;
        
        private double maxTiltField;
        
        private double maxTiltQualityField;
        
        private bool maxTiltQualityFieldSpecified;
        
        private double tiltDirectionField;
        
        private double tiltDirectionQualityField;
        
        private bool tiltDirectionQualityFieldSpecified;
        
        private double antennaHeadingField;
        
        private double antennaHeadingQualityField;
        
        private bool antennaHeadingQualityFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public QuaternionType AttitudeQuaternion {
            get {
                return this.attitudeQuaternionField;
            }
            set {
                this.attitudeQuaternionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity AngularVelocity {
            get {
                return this.angularVelocityField;
            }
            set {
                this.angularVelocityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm LeverArm {
            get {
                return this.leverArmField;
            }
            set {
                this.leverArmField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tilt {
            get {
                return this.tiltField;
            }
            set {
                this.tiltField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tiltQuality {
            get {
                return this.tiltQualityField;
            }
            set {
                this.tiltQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tiltQualitySpecified {
            get {
                return this.tiltQualityFieldSpecified;
            }
            set {
                this.tiltQualityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maxTilt {
            get {
                return this.maxTiltField;
            }
            set {
                this.maxTiltField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maxTiltQuality {
            get {
                return this.maxTiltQualityField;
            }
            set {
                this.maxTiltQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxTiltQualitySpecified {
            get {
                return this.maxTiltQualityFieldSpecified;
            }
            set {
                this.maxTiltQualityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tiltDirection {
            get {
                return this.tiltDirectionField;
            }
            set {
                this.tiltDirectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tiltDirectionQuality {
            get {
                return this.tiltDirectionQualityField;
            }
            set {
                this.tiltDirectionQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tiltDirectionQualitySpecified {
            get {
                return this.tiltDirectionQualityFieldSpecified;
            }
            set {
                this.tiltDirectionQualityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double antennaHeading {
            get {
                return this.antennaHeadingField;
            }
            set {
                this.antennaHeadingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double antennaHeadingQuality {
            get {
                return this.antennaHeadingQualityField;
            }
            set {
                this.antennaHeadingQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool antennaHeadingQualitySpecified {
            get {
                return this.antennaHeadingQualityFieldSpecified;
            }
            set {
                this.antennaHeadingQualityFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoAngularVelocity : VelocityType {
        
        private AngularVelocityType angularVelocityUnitField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AngularVelocityType angularVelocityUnit {
            get {
                return this.angularVelocityUnitField;
            }
            set {
                this.angularVelocityUnitField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfoLeverArm {
        
        private double deltaNorthField;
        
        private double deltaEastField;
        
        private double deltaUpField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaNorth {
            get {
                return this.deltaNorthField;
            }
            set {
                this.deltaNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaEast {
            get {
                return this.deltaEastField;
            }
            set {
                this.deltaEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deltaUp {
            get {
                return this.deltaUpField;
            }
            set {
                this.deltaUpField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLSurveyTPSCalibration {
        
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
        
        private System.DateTime timeStampField;
        
        private bool timeStampFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CameraInfo", Order=0)]
        public HexagonLandXMLSurveyTPSCalibrationCameraInfo[] CameraInfo {
            get {
                return this.cameraInfoField;
            }
            set {
                this.cameraInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InteriorOrientation", Order=1)]
        public HexagonLandXMLSurveyTPSCalibrationInteriorOrientation[] InteriorOrientation {
            get {
                return this.interiorOrientationField;
            }
            set {
                this.interiorOrientationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ChipWindow", Order=2)]
        public HexagonLandXMLSurveyTPSCalibrationChipWindow[] ChipWindow {
            get {
                return this.chipWindowField;
            }
            set {
                this.chipWindowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string instrumentDetailsID {
            get {
                return this.instrumentDetailsIDField;
            }
            set {
                this.instrumentDetailsIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double compLongitudinal {
            get {
                return this.compLongitudinalField;
            }
            set {
                this.compLongitudinalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool compLongitudinalSpecified {
            get {
                return this.compLongitudinalFieldSpecified;
            }
            set {
                this.compLongitudinalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double compTransversal {
            get {
                return this.compTransversalField;
            }
            set {
                this.compTransversalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool compTransversalSpecified {
            get {
                return this.compTransversalFieldSpecified;
            }
            set {
                this.compTransversalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double verticalIndexError {
            get {
                return this.verticalIndexErrorField;
            }
            set {
                this.verticalIndexErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool verticalIndexErrorSpecified {
            get {
                return this.verticalIndexErrorFieldSpecified;
            }
            set {
                this.verticalIndexErrorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double collimHzError {
            get {
                return this.collimHzErrorField;
            }
            set {
                this.collimHzErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool collimHzErrorSpecified {
            get {
                return this.collimHzErrorFieldSpecified;
            }
            set {
                this.collimHzErrorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tiltAxisError {
            get {
                return this.tiltAxisErrorField;
            }
            set {
                this.tiltAxisErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tiltAxisErrorSpecified {
            get {
                return this.tiltAxisErrorFieldSpecified;
            }
            set {
                this.tiltAxisErrorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double aTRHzError {
            get {
                return this.aTRHzErrorField;
            }
            set {
                this.aTRHzErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aTRHzErrorSpecified {
            get {
                return this.aTRHzErrorFieldSpecified;
            }
            set {
                this.aTRHzErrorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double aTRVError {
            get {
                return this.aTRVErrorField;
            }
            set {
                this.aTRVErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aTRVErrorSpecified {
            get {
                return this.aTRVErrorFieldSpecified;
            }
            set {
                this.aTRVErrorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeStampSpecified {
            get {
                return this.timeStampFieldSpecified;
            }
            set {
                this.timeStampFieldSpecified = value;
            }
        }
    }
}
