namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyGPSSetup {
        
        private HexagonLandXMLSurveyGPSSetupGPSPosition gPSPositionField;
        
        private string uniqueIDField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLSurveyGPSSetupGPSPosition GPSPosition {
            get {
                return this.gPSPositionField;
            }
            set {
                this.gPSPositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLSurveyGPSSetupGPSPosition {
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality gPSQualityField;
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo satelliteInfoField;
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rTKInfoField;
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity gPSPositionVelocityField;
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo tiltInfoField;
        
        private string targetPntRefField;
        
        private bool tiltCompensatedField;
        
        private bool tiltCompensatedFieldSpecified;
        
        private double verticalOffsetField;
        
        private bool verticalOffsetFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality GPSQuality {
            get {
                return this.gPSQualityField;
            }
            set {
                this.gPSQualityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo SatelliteInfo {
            get {
                return this.satelliteInfoField;
            }
            set {
                this.satelliteInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo RTKInfo {
            get {
                return this.rTKInfoField;
            }
            set {
                this.rTKInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionGPSPositionVelocity GPSPositionVelocity {
            get {
                return this.gPSPositionVelocityField;
            }
            set {
                this.gPSPositionVelocityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionTiltInfo TiltInfo {
            get {
                return this.tiltInfoField;
            }
            set {
                this.tiltInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetPntRef {
            get {
                return this.targetPntRefField;
            }
            set {
                this.targetPntRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool tiltCompensated {
            get {
                return this.tiltCompensatedField;
            }
            set {
                this.tiltCompensatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tiltCompensatedSpecified {
            get {
                return this.tiltCompensatedFieldSpecified;
            }
            set {
                this.tiltCompensatedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double verticalOffset {
            get {
                return this.verticalOffsetField;
            }
            set {
                this.verticalOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool verticalOffsetSpecified {
            get {
                return this.verticalOffsetFieldSpecified;
            }
            set {
                this.verticalOffsetFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality {
        
        private double hDOPField;
        
        private bool hDOPFieldSpecified;
        
        private double gDOPField;
        
        private bool gDOPFieldSpecified;
        
        private double pDOPField;
        
        private bool pDOPFieldSpecified;
        
        private double vDOPField;
        
        private bool vDOPFieldSpecified;
        
        private double tDOPField;
        
        private bool tDOPFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HDOP {
            get {
                return this.hDOPField;
            }
            set {
                this.hDOPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HDOPSpecified {
            get {
                return this.hDOPFieldSpecified;
            }
            set {
                this.hDOPFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GDOP {
            get {
                return this.gDOPField;
            }
            set {
                this.gDOPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GDOPSpecified {
            get {
                return this.gDOPFieldSpecified;
            }
            set {
                this.gDOPFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PDOP {
            get {
                return this.pDOPField;
            }
            set {
                this.pDOPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PDOPSpecified {
            get {
                return this.pDOPFieldSpecified;
            }
            set {
                this.pDOPFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VDOP {
            get {
                return this.vDOPField;
            }
            set {
                this.vDOPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VDOPSpecified {
            get {
                return this.vDOPFieldSpecified;
            }
            set {
                this.vDOPFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TDOP {
            get {
                return this.tDOPField;
            }
            set {
                this.tDOPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TDOPSpecified {
            get {
                return this.tDOPFieldSpecified;
            }
            set {
                this.tDOPFieldSpecified = value;
            }
        }
    }
}
