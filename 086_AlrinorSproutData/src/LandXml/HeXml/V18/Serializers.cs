using System;
using System.Xml.Serialization;


namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System.Xml;
    using System.Xml.Schema;

    /// <remarks />
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyInstrumentSetupPanoramaImage {
        
        private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;
        
        private HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] panoramaSequencesField;
        
        private string uniqueIDField;
        
        private double overlapHzField;
        
        private bool overlapHzFieldSpecified;
        
        private double overlapVField;
        
        private bool overlapVFieldSpecified;
        
        /// <remarks />
        [System.Xml.Serialization.XmlElementAttribute(Order=0, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef {
            get {
                return this.docFileRefField;
            }
            set {
                this.docFileRefField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlElementAttribute("PanoramaSequences", Order=1)]
        public HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] PanoramaSequences {
            get {
                return this.panoramaSequencesField;
            }
            set {
                this.panoramaSequencesField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double overlapHz {
            get {
                return this.overlapHzField;
            }
            set {
                this.overlapHzField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overlapHzSpecified {
            get {
                return this.overlapHzFieldSpecified;
            }
            set {
                this.overlapHzFieldSpecified = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double overlapV {
            get {
                return this.overlapVField;
            }
            set {
                this.overlapVField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overlapVSpecified {
            get {
                return this.overlapVFieldSpecified;
            }
            set {
                this.overlapVFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Camera { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name { get; set; }
    }

    /// <remarks />
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences {
        
        private string sequenceNumField;
        
        private string imageRefField;
        
        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string SequenceNum {
            get {
                return this.sequenceNumField;
            }
            set {
                this.sequenceNumField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ImageRef {
            get {
                return this.imageRefField;
            }
            set {
                this.imageRefField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tile { get; set; }
    }

    /// <remarks />
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyInstrumentSetupTPSImage : TPSImage {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cameraType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string inclinationIndex { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tiltOrientAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizAngleStdVSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string horizAngleStdV { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zenithAngleStdVSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string zenithAngleStdV { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inclinationIndexSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inclinationIndexStdVSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string inclinationIndexStdV { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tiltOrientAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tiltOrientAngleStdVSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tiltOrientAngleStdV { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("InteriorOrientation", Order=0)]
        public HexagonLandXMLSurveyTPSCalibrationInteriorOrientation InteriorOrientation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CameraInfoID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cameraConstant { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cameraConstantStdVSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cameraConstantStdV { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID { get; set; }
    }

    /// <remarks />
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyGPSSetup {
        
        private HexagonLandXMLSurveyGPSSetupGPSPosition gPSPositionField;
        
        private string uniqueIDField;
        
        /// <remarks />
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLSurveyGPSSetupGPSPosition GPSPosition {
            get {
                return this.gPSPositionField;
            }
            set {
                this.gPSPositionField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string uniqueID {
            get {
                return this.uniqueIDField;
            }
            set {
                this.uniqueIDField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string gPSSetupRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string antennaHeight { get; set; }
    }

    /// <remarks />
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLSurveyGPSSetupGPSPosition {
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality gPSQualityField;
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo satelliteInfoField;
        
        private HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rTKInfoField;
        
        private string targetPntRefField;
        
        /// <remarks />
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality GPSQuality {
            get {
                return this.gPSQualityField;
            }
            set {
                this.gPSQualityField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo SatelliteInfo {
            get {
                return this.satelliteInfoField;
            }
            set {
                this.satelliteInfoField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo RTKInfo {
            get {
                return this.rTKInfoField;
            }
            set {
                this.rTKInfoField = value;
            }
        }
        
        /// <remarks />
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
        public string antTypeRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string filterState { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string gpsTime { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string glonassTime { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pointReference { get; set; }
    }

    /// <remarks />
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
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
        
        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HDOP {
            get {
                return this.hDOPField;
            }
            set {
                this.hDOPField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HDOPSpecified {
            get {
                return this.hDOPFieldSpecified;
            }
            set {
                this.hDOPFieldSpecified = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GDOP {
            get {
                return this.gDOPField;
            }
            set {
                this.gDOPField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GDOPSpecified {
            get {
                return this.gDOPFieldSpecified;
            }
            set {
                this.gDOPFieldSpecified = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double PDOP {
            get {
                return this.pDOPField;
            }
            set {
                this.pDOPField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PDOPSpecified {
            get {
                return this.pDOPFieldSpecified;
            }
            set {
                this.pDOPFieldSpecified = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VDOP {
            get {
                return this.vDOPField;
            }
            set {
                this.vDOPField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VDOPSpecified {
            get {
                return this.vDOPFieldSpecified;
            }
            set {
                this.vDOPFieldSpecified = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TDOP {
            get {
                return this.tDOPField;
            }
            set {
                this.tDOPField = value;
            }
        }
        
        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TDOPSpecified {
            get {
                return this.tDOPFieldSpecified;
            }
            set {
                this.tDOPFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MHDOPSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MHDOP { get; set; }
    }

}
