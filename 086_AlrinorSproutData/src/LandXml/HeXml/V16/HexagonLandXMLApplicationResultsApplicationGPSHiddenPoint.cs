namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint : ApplicationType {
        
        private string gPSHiddenPointIDField;
        
        private string gPSHiddenPointHeightPoint1Field;
        
        private bool gPSHiddenPointHeightPoint1FieldSpecified;
        
        private string gPSHiddenPointHeightPoint2Field;
        
        private bool gPSHiddenPointHeightPoint2FieldSpecified;
        
        private string gPSHiddenPointHeightKindField;
        
        private string gPSHiddenPointVDistKind1Field;
        
        private double gPSHiddenPointDiffHeight1Field;
        
        private bool gPSHiddenPointDiffHeight1FieldSpecified;
        
        private double gPSHiddenPointVSlopeDist1Field;
        
        private bool gPSHiddenPointVSlopeDist1FieldSpecified;
        
        private double gPSHiddenPointVElevAngle1Field;
        
        private bool gPSHiddenPointVElevAngle1FieldSpecified;
        
        private string gPSHiddenPointVDistKind2Field;
        
        private double gPSHiddenPointDiffHeight2Field;
        
        private bool gPSHiddenPointDiffHeight2FieldSpecified;
        
        private double gPSHiddenPointVSlopeDist2Field;
        
        private bool gPSHiddenPointVSlopeDist2FieldSpecified;
        
        private double gPSHiddenPointVElevAngle2Field;
        
        private bool gPSHiddenPointVElevAngle2FieldSpecified;
        
        private string gPSHiddenPointHeightOffsetKindField;
        
        private double gPSHiddenPointInstrumentHeight1Field;
        
        private bool gPSHiddenPointInstrumentHeight1FieldSpecified;
        
        private double gPSHiddenPointTargetHeight1Field;
        
        private bool gPSHiddenPointTargetHeight1FieldSpecified;
        
        private double gPSHiddenPointInstrumentHeight2Field;
        
        private bool gPSHiddenPointInstrumentHeight2FieldSpecified;
        
        private double gPSHiddenPointTargetHeight2Field;
        
        private bool gPSHiddenPointTargetHeight2FieldSpecified;
        
        private string gPSHiddenPointAuxPointField;
        
        private double gPSHiddenPointBearingField;
        
        private bool gPSHiddenPointBearingFieldSpecified;
        
        private double gPSHiddenPointHzDistanceField;
        
        private bool gPSHiddenPointHzDistanceFieldSpecified;
        
        private string gPSHiddenPointBearingKindField;
        
        private string gPSHiddenPointBearingPointField;
        
        private string gPSHiddenPointDistanceKindField;
        
        private double gPSHiddenPointSlopeDistanceField;
        
        private bool gPSHiddenPointSlopeDistanceFieldSpecified;
        
        private double gPSHiddenPointElevationAngleField;
        
        private bool gPSHiddenPointElevationAngleFieldSpecified;
        
        private string gPSHiddenPointAuxPoint1Field;
        
        private string gPSHiddenPointAuxPoint2Field;
        
        private double gPSHiddenPointHzDistance1Field;
        
        private bool gPSHiddenPointHzDistance1FieldSpecified;
        
        private string gPSHiddenPointDistanceKind1Field;
        
        private double gPSHiddenPointSlopeDist1Field;
        
        private bool gPSHiddenPointSlopeDist1FieldSpecified;
        
        private double gPSHiddenPointElevationAngle1Field;
        
        private bool gPSHiddenPointElevationAngle1FieldSpecified;
        
        private double gPSHiddenPointHzDistance2Field;
        
        private bool gPSHiddenPointHzDistance2FieldSpecified;
        
        private string gPSHiddenPointDistanceKind2Field;
        
        private double gPSHiddenPointSlopeDist2Field;
        
        private bool gPSHiddenPointSlopeDist2FieldSpecified;
        
        private double gPSHiddenPointElevationAngle2Field;
        
        private bool gPSHiddenPointElevationAngle2FieldSpecified;
        
        private string gPSHiddenPointLocationField;
        
        private string gPSHiddenPointBearingKind1Field;
        
        private string gPSHiddenPointBearingPoint1Field;
        
        private double gPSHiddenPointBearing1Field;
        
        private bool gPSHiddenPointBearing1FieldSpecified;
        
        private string gPSHiddenPointBearingKind2Field;
        
        private string gPSHiddenPointBearingPoint2Field;
        
        private double gPSHiddenPointBearing2Field;
        
        private bool gPSHiddenPointBearing2FieldSpecified;
        
        private double gPSHiddenPointChainageField;
        
        private bool gPSHiddenPointChainageFieldSpecified;
        
        private double gPSHiddenPointOffsetField;
        
        private bool gPSHiddenPointOffsetFieldSpecified;
        
        private string gPSHiddenPointChainageFromField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointID {
            get {
                return this.gPSHiddenPointIDField;
            }
            set {
                this.gPSHiddenPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointHeightPoint1 {
            get {
                return this.gPSHiddenPointHeightPoint1Field;
            }
            set {
                this.gPSHiddenPointHeightPoint1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHeightPoint1Specified {
            get {
                return this.gPSHiddenPointHeightPoint1FieldSpecified;
            }
            set {
                this.gPSHiddenPointHeightPoint1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointHeightPoint2 {
            get {
                return this.gPSHiddenPointHeightPoint2Field;
            }
            set {
                this.gPSHiddenPointHeightPoint2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHeightPoint2Specified {
            get {
                return this.gPSHiddenPointHeightPoint2FieldSpecified;
            }
            set {
                this.gPSHiddenPointHeightPoint2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointHeightKind {
            get {
                return this.gPSHiddenPointHeightKindField;
            }
            set {
                this.gPSHiddenPointHeightKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointVDistKind1 {
            get {
                return this.gPSHiddenPointVDistKind1Field;
            }
            set {
                this.gPSHiddenPointVDistKind1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointDiffHeight1 {
            get {
                return this.gPSHiddenPointDiffHeight1Field;
            }
            set {
                this.gPSHiddenPointDiffHeight1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointDiffHeight1Specified {
            get {
                return this.gPSHiddenPointDiffHeight1FieldSpecified;
            }
            set {
                this.gPSHiddenPointDiffHeight1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVSlopeDist1 {
            get {
                return this.gPSHiddenPointVSlopeDist1Field;
            }
            set {
                this.gPSHiddenPointVSlopeDist1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVSlopeDist1Specified {
            get {
                return this.gPSHiddenPointVSlopeDist1FieldSpecified;
            }
            set {
                this.gPSHiddenPointVSlopeDist1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVElevAngle1 {
            get {
                return this.gPSHiddenPointVElevAngle1Field;
            }
            set {
                this.gPSHiddenPointVElevAngle1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVElevAngle1Specified {
            get {
                return this.gPSHiddenPointVElevAngle1FieldSpecified;
            }
            set {
                this.gPSHiddenPointVElevAngle1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointVDistKind2 {
            get {
                return this.gPSHiddenPointVDistKind2Field;
            }
            set {
                this.gPSHiddenPointVDistKind2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointDiffHeight2 {
            get {
                return this.gPSHiddenPointDiffHeight2Field;
            }
            set {
                this.gPSHiddenPointDiffHeight2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointDiffHeight2Specified {
            get {
                return this.gPSHiddenPointDiffHeight2FieldSpecified;
            }
            set {
                this.gPSHiddenPointDiffHeight2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVSlopeDist2 {
            get {
                return this.gPSHiddenPointVSlopeDist2Field;
            }
            set {
                this.gPSHiddenPointVSlopeDist2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVSlopeDist2Specified {
            get {
                return this.gPSHiddenPointVSlopeDist2FieldSpecified;
            }
            set {
                this.gPSHiddenPointVSlopeDist2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVElevAngle2 {
            get {
                return this.gPSHiddenPointVElevAngle2Field;
            }
            set {
                this.gPSHiddenPointVElevAngle2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVElevAngle2Specified {
            get {
                return this.gPSHiddenPointVElevAngle2FieldSpecified;
            }
            set {
                this.gPSHiddenPointVElevAngle2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointHeightOffsetKind {
            get {
                return this.gPSHiddenPointHeightOffsetKindField;
            }
            set {
                this.gPSHiddenPointHeightOffsetKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointInstrumentHeight1 {
            get {
                return this.gPSHiddenPointInstrumentHeight1Field;
            }
            set {
                this.gPSHiddenPointInstrumentHeight1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointInstrumentHeight1Specified {
            get {
                return this.gPSHiddenPointInstrumentHeight1FieldSpecified;
            }
            set {
                this.gPSHiddenPointInstrumentHeight1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointTargetHeight1 {
            get {
                return this.gPSHiddenPointTargetHeight1Field;
            }
            set {
                this.gPSHiddenPointTargetHeight1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointTargetHeight1Specified {
            get {
                return this.gPSHiddenPointTargetHeight1FieldSpecified;
            }
            set {
                this.gPSHiddenPointTargetHeight1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointInstrumentHeight2 {
            get {
                return this.gPSHiddenPointInstrumentHeight2Field;
            }
            set {
                this.gPSHiddenPointInstrumentHeight2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointInstrumentHeight2Specified {
            get {
                return this.gPSHiddenPointInstrumentHeight2FieldSpecified;
            }
            set {
                this.gPSHiddenPointInstrumentHeight2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointTargetHeight2 {
            get {
                return this.gPSHiddenPointTargetHeight2Field;
            }
            set {
                this.gPSHiddenPointTargetHeight2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointTargetHeight2Specified {
            get {
                return this.gPSHiddenPointTargetHeight2FieldSpecified;
            }
            set {
                this.gPSHiddenPointTargetHeight2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointAuxPoint {
            get {
                return this.gPSHiddenPointAuxPointField;
            }
            set {
                this.gPSHiddenPointAuxPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointBearing {
            get {
                return this.gPSHiddenPointBearingField;
            }
            set {
                this.gPSHiddenPointBearingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointBearingSpecified {
            get {
                return this.gPSHiddenPointBearingFieldSpecified;
            }
            set {
                this.gPSHiddenPointBearingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHzDistance {
            get {
                return this.gPSHiddenPointHzDistanceField;
            }
            set {
                this.gPSHiddenPointHzDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHzDistanceSpecified {
            get {
                return this.gPSHiddenPointHzDistanceFieldSpecified;
            }
            set {
                this.gPSHiddenPointHzDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointBearingKind {
            get {
                return this.gPSHiddenPointBearingKindField;
            }
            set {
                this.gPSHiddenPointBearingKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointBearingPoint {
            get {
                return this.gPSHiddenPointBearingPointField;
            }
            set {
                this.gPSHiddenPointBearingPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointDistanceKind {
            get {
                return this.gPSHiddenPointDistanceKindField;
            }
            set {
                this.gPSHiddenPointDistanceKindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointSlopeDistance {
            get {
                return this.gPSHiddenPointSlopeDistanceField;
            }
            set {
                this.gPSHiddenPointSlopeDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDistanceSpecified {
            get {
                return this.gPSHiddenPointSlopeDistanceFieldSpecified;
            }
            set {
                this.gPSHiddenPointSlopeDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointElevationAngle {
            get {
                return this.gPSHiddenPointElevationAngleField;
            }
            set {
                this.gPSHiddenPointElevationAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointElevationAngleSpecified {
            get {
                return this.gPSHiddenPointElevationAngleFieldSpecified;
            }
            set {
                this.gPSHiddenPointElevationAngleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointAuxPoint1 {
            get {
                return this.gPSHiddenPointAuxPoint1Field;
            }
            set {
                this.gPSHiddenPointAuxPoint1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointAuxPoint2 {
            get {
                return this.gPSHiddenPointAuxPoint2Field;
            }
            set {
                this.gPSHiddenPointAuxPoint2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHzDistance1 {
            get {
                return this.gPSHiddenPointHzDistance1Field;
            }
            set {
                this.gPSHiddenPointHzDistance1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHzDistance1Specified {
            get {
                return this.gPSHiddenPointHzDistance1FieldSpecified;
            }
            set {
                this.gPSHiddenPointHzDistance1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointDistanceKind1 {
            get {
                return this.gPSHiddenPointDistanceKind1Field;
            }
            set {
                this.gPSHiddenPointDistanceKind1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointSlopeDist1 {
            get {
                return this.gPSHiddenPointSlopeDist1Field;
            }
            set {
                this.gPSHiddenPointSlopeDist1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDist1Specified {
            get {
                return this.gPSHiddenPointSlopeDist1FieldSpecified;
            }
            set {
                this.gPSHiddenPointSlopeDist1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointElevationAngle1 {
            get {
                return this.gPSHiddenPointElevationAngle1Field;
            }
            set {
                this.gPSHiddenPointElevationAngle1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointElevationAngle1Specified {
            get {
                return this.gPSHiddenPointElevationAngle1FieldSpecified;
            }
            set {
                this.gPSHiddenPointElevationAngle1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHzDistance2 {
            get {
                return this.gPSHiddenPointHzDistance2Field;
            }
            set {
                this.gPSHiddenPointHzDistance2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHzDistance2Specified {
            get {
                return this.gPSHiddenPointHzDistance2FieldSpecified;
            }
            set {
                this.gPSHiddenPointHzDistance2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointDistanceKind2 {
            get {
                return this.gPSHiddenPointDistanceKind2Field;
            }
            set {
                this.gPSHiddenPointDistanceKind2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointSlopeDist2 {
            get {
                return this.gPSHiddenPointSlopeDist2Field;
            }
            set {
                this.gPSHiddenPointSlopeDist2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDist2Specified {
            get {
                return this.gPSHiddenPointSlopeDist2FieldSpecified;
            }
            set {
                this.gPSHiddenPointSlopeDist2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointElevationAngle2 {
            get {
                return this.gPSHiddenPointElevationAngle2Field;
            }
            set {
                this.gPSHiddenPointElevationAngle2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointElevationAngle2Specified {
            get {
                return this.gPSHiddenPointElevationAngle2FieldSpecified;
            }
            set {
                this.gPSHiddenPointElevationAngle2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointLocation {
            get {
                return this.gPSHiddenPointLocationField;
            }
            set {
                this.gPSHiddenPointLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointBearingKind1 {
            get {
                return this.gPSHiddenPointBearingKind1Field;
            }
            set {
                this.gPSHiddenPointBearingKind1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointBearingPoint1 {
            get {
                return this.gPSHiddenPointBearingPoint1Field;
            }
            set {
                this.gPSHiddenPointBearingPoint1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointBearing1 {
            get {
                return this.gPSHiddenPointBearing1Field;
            }
            set {
                this.gPSHiddenPointBearing1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointBearing1Specified {
            get {
                return this.gPSHiddenPointBearing1FieldSpecified;
            }
            set {
                this.gPSHiddenPointBearing1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointBearingKind2 {
            get {
                return this.gPSHiddenPointBearingKind2Field;
            }
            set {
                this.gPSHiddenPointBearingKind2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointBearingPoint2 {
            get {
                return this.gPSHiddenPointBearingPoint2Field;
            }
            set {
                this.gPSHiddenPointBearingPoint2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointBearing2 {
            get {
                return this.gPSHiddenPointBearing2Field;
            }
            set {
                this.gPSHiddenPointBearing2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointBearing2Specified {
            get {
                return this.gPSHiddenPointBearing2FieldSpecified;
            }
            set {
                this.gPSHiddenPointBearing2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointChainage {
            get {
                return this.gPSHiddenPointChainageField;
            }
            set {
                this.gPSHiddenPointChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointChainageSpecified {
            get {
                return this.gPSHiddenPointChainageFieldSpecified;
            }
            set {
                this.gPSHiddenPointChainageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointOffset {
            get {
                return this.gPSHiddenPointOffsetField;
            }
            set {
                this.gPSHiddenPointOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointOffsetSpecified {
            get {
                return this.gPSHiddenPointOffsetFieldSpecified;
            }
            set {
                this.gPSHiddenPointOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointChainageFrom {
            get {
                return this.gPSHiddenPointChainageFromField;
            }
            set {
                this.gPSHiddenPointChainageFromField = value;
            }
        }

        private string gPSHiddenPointFromPointRefField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointFromPointRef {
            get {
                return this.gPSHiddenPointFromPointRefField;
            }
            set {
                this.gPSHiddenPointFromPointRefField = value;
            }
        }

        private string gPSHiddenPointPointRefField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointPointRef {
            get {
                return this.gPSHiddenPointPointRefField;
            }
            set {
                this.gPSHiddenPointPointRefField = value;
            }
        }

        private double gPSHiddenPointDistanceField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointDistance {
            get {
                return this.gPSHiddenPointDistanceField;
            }
            set {
                this.gPSHiddenPointDistanceField = value;
            }
        }

        private double gPSHiddenPointSlopedDistanceField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointSlopedDistance {
            get {
                return this.gPSHiddenPointSlopedDistanceField;
            }
            set {
                this.gPSHiddenPointSlopedDistanceField = value;
            }
        }

        private double gPSHiddenPointZenithAngleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointZenithAngle {
            get {
                return this.gPSHiddenPointZenithAngleField;
            }
            set {
                this.gPSHiddenPointZenithAngleField = value;
            }
        }

        private double gPSHiddenPointInclinationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointInclination {
            get {
                return this.gPSHiddenPointInclinationField;
            }
            set {
                this.gPSHiddenPointInclinationField = value;
            }
        }

        private double gPSHiddenPointHeightDifferenceField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHeightDifference {
            get {
                return this.gPSHiddenPointHeightDifferenceField;
            }
            set {
                this.gPSHiddenPointHeightDifferenceField = value;
            }
        }

        private double gPSHiddenPointEndAntennaHeightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointEndAntennaHeight {
            get {
                return this.gPSHiddenPointEndAntennaHeightField;
            }
            set {
                this.gPSHiddenPointEndAntennaHeightField = value;
            }
        }

        private double gPSHiddenPointStartAntennaHeightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointStartAntennaHeight {
            get {
                return this.gPSHiddenPointStartAntennaHeightField;
            }
            set {
                this.gPSHiddenPointStartAntennaHeightField = value;
            }
        }

        private string gPSHiddenPointChainageDirectionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointChainageDirection {
            get {
                return this.gPSHiddenPointChainageDirectionField;
            }
            set {
                this.gPSHiddenPointChainageDirectionField = value;
            }
        }

        private string gPSHiddenPointNumberField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointNumber {
            get {
                return this.gPSHiddenPointNumberField;
            }
            set {
                this.gPSHiddenPointNumberField = value;
            }
        }

        private string gPSHiddenPointAzimuthPoint1Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointAzimuthPoint1 {
            get {
                return this.gPSHiddenPointAzimuthPoint1Field;
            }
            set {
                this.gPSHiddenPointAzimuthPoint1Field = value;
            }
        }

        private string gPSHiddenPointAzimuthPoint2Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointAzimuthPoint2 {
            get {
                return this.gPSHiddenPointAzimuthPoint2Field;
            }
            set {
                this.gPSHiddenPointAzimuthPoint2Field = value;
            }
        }

        private bool gPSHiddenPointHorDist1SpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHorDist1Specified {
            get {
                return this.gPSHiddenPointHorDist1SpecifiedField;
            }
            set {
                this.gPSHiddenPointHorDist1SpecifiedField = value;
            }
        }

        private double gPSHiddenPointHorDist1Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHorDist1 {
            get {
                return this.gPSHiddenPointHorDist1Field;
            }
            set {
                this.gPSHiddenPointHorDist1Field = value;
            }
        }

        private bool gPSHiddenPointVertAngle1SpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVertAngle1Specified {
            get {
                return this.gPSHiddenPointVertAngle1SpecifiedField;
            }
            set {
                this.gPSHiddenPointVertAngle1SpecifiedField = value;
            }
        }

        private double gPSHiddenPointVertAngle1Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVertAngle1 {
            get {
                return this.gPSHiddenPointVertAngle1Field;
            }
            set {
                this.gPSHiddenPointVertAngle1Field = value;
            }
        }

        private bool gPSHiddenPointHorDist2SpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHorDist2Specified {
            get {
                return this.gPSHiddenPointHorDist2SpecifiedField;
            }
            set {
                this.gPSHiddenPointHorDist2SpecifiedField = value;
            }
        }

        private double gPSHiddenPointHorDist2Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHorDist2 {
            get {
                return this.gPSHiddenPointHorDist2Field;
            }
            set {
                this.gPSHiddenPointHorDist2Field = value;
            }
        }

        private bool gPSHiddenPointVertAngle2SpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVertAngle2Specified {
            get {
                return this.gPSHiddenPointVertAngle2SpecifiedField;
            }
            set {
                this.gPSHiddenPointVertAngle2SpecifiedField = value;
            }
        }

        private double gPSHiddenPointVertAngle2Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVertAngle2 {
            get {
                return this.gPSHiddenPointVertAngle2Field;
            }
            set {
                this.gPSHiddenPointVertAngle2Field = value;
            }
        }

        private bool gPSHiddenPointDistanceSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointDistanceSpecified {
            get {
                return this.gPSHiddenPointDistanceSpecifiedField;
            }
            set {
                this.gPSHiddenPointDistanceSpecifiedField = value;
            }
        }

        private bool gPSHiddenPointAzimuthSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointAzimuthSpecified {
            get {
                return this.gPSHiddenPointAzimuthSpecifiedField;
            }
            set {
                this.gPSHiddenPointAzimuthSpecifiedField = value;
            }
        }

        private bool gPSHiddenPointAngleSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointAngleSpecified {
            get {
                return this.gPSHiddenPointAngleSpecifiedField;
            }
            set {
                this.gPSHiddenPointAngleSpecifiedField = value;
            }
        }

        private string gPSHiddenPointReferencePoint1Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointReferencePoint1 {
            get {
                return this.gPSHiddenPointReferencePoint1Field;
            }
            set {
                this.gPSHiddenPointReferencePoint1Field = value;
            }
        }

        private bool gPSHiddenPointSlopeDistance1SpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDistance1Specified {
            get {
                return this.gPSHiddenPointSlopeDistance1SpecifiedField;
            }
            set {
                this.gPSHiddenPointSlopeDistance1SpecifiedField = value;
            }
        }

        private bool gPSHiddenPointVerticalAngle1SpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVerticalAngle1Specified {
            get {
                return this.gPSHiddenPointVerticalAngle1SpecifiedField;
            }
            set {
                this.gPSHiddenPointVerticalAngle1SpecifiedField = value;
            }
        }

        private double gPSHiddenPointSlopeDistance1Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointSlopeDistance1 {
            get {
                return this.gPSHiddenPointSlopeDistance1Field;
            }
            set {
                this.gPSHiddenPointSlopeDistance1Field = value;
            }
        }

        private double gPSHiddenPointVerticalAngle1Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVerticalAngle1 {
            get {
                return this.gPSHiddenPointVerticalAngle1Field;
            }
            set {
                this.gPSHiddenPointVerticalAngle1Field = value;
            }
        }

        private bool gPSHiddenPointHorizontalDistance1SpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHorizontalDistance1Specified {
            get {
                return this.gPSHiddenPointHorizontalDistance1SpecifiedField;
            }
            set {
                this.gPSHiddenPointHorizontalDistance1SpecifiedField = value;
            }
        }

        private double gPSHiddenPointHorizontalDistance1Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHorizontalDistance1 {
            get {
                return this.gPSHiddenPointHorizontalDistance1Field;
            }
            set {
                this.gPSHiddenPointHorizontalDistance1Field = value;
            }
        }

        private string gPSHiddenPointReferencePoint2Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointReferencePoint2 {
            get {
                return this.gPSHiddenPointReferencePoint2Field;
            }
            set {
                this.gPSHiddenPointReferencePoint2Field = value;
            }
        }

        private bool gPSHiddenPointSlopeDistance2SpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDistance2Specified {
            get {
                return this.gPSHiddenPointSlopeDistance2SpecifiedField;
            }
            set {
                this.gPSHiddenPointSlopeDistance2SpecifiedField = value;
            }
        }

        private bool gPSHiddenPointVerticalAngle2SpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVerticalAngle2Specified {
            get {
                return this.gPSHiddenPointVerticalAngle2SpecifiedField;
            }
            set {
                this.gPSHiddenPointVerticalAngle2SpecifiedField = value;
            }
        }

        private double gPSHiddenPointSlopeDistance2Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointSlopeDistance2 {
            get {
                return this.gPSHiddenPointSlopeDistance2Field;
            }
            set {
                this.gPSHiddenPointSlopeDistance2Field = value;
            }
        }

        private double gPSHiddenPointVerticalAngle2Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVerticalAngle2 {
            get {
                return this.gPSHiddenPointVerticalAngle2Field;
            }
            set {
                this.gPSHiddenPointVerticalAngle2Field = value;
            }
        }

        private bool gPSHiddenPointHorizontalDistance2SpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHorizontalDistance2Specified {
            get {
                return this.gPSHiddenPointHorizontalDistance2SpecifiedField;
            }
            set {
                this.gPSHiddenPointHorizontalDistance2SpecifiedField = value;
            }
        }

        private double gPSHiddenPointHorizontalDistance2Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHorizontalDistance2 {
            get {
                return this.gPSHiddenPointHorizontalDistance2Field;
            }
            set {
                this.gPSHiddenPointHorizontalDistance2Field = value;
            }
        }

        private string gPSHiddenPointDistanceTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointDistanceType {
            get {
                return this.gPSHiddenPointDistanceTypeField;
            }
            set {
                this.gPSHiddenPointDistanceTypeField = value;
            }
        }

        private string gPSHiddenPointHeightTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointHeightType {
            get {
                return this.gPSHiddenPointHeightTypeField;
            }
            set {
                this.gPSHiddenPointHeightTypeField = value;
            }
        }

        private string gPSHiddenPointOffsetSideField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointOffsetSide {
            get {
                return this.gPSHiddenPointOffsetSideField;
            }
            set {
                this.gPSHiddenPointOffsetSideField = value;
            }
        }

        private string gPSHiddenPointCoordinateType1Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointCoordinateType1 {
            get {
                return this.gPSHiddenPointCoordinateType1Field;
            }
            set {
                this.gPSHiddenPointCoordinateType1Field = value;
            }
        }

        private string gPSHiddenPointCoordinateType2Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointCoordinateType2 {
            get {
                return this.gPSHiddenPointCoordinateType2Field;
            }
            set {
                this.gPSHiddenPointCoordinateType2Field = value;
            }
        }

        private string gPSHiddenPointHeightModeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSHiddenPointHeightMode {
            get {
                return this.gPSHiddenPointHeightModeField;
            }
            set {
                this.gPSHiddenPointHeightModeField = value;
            }
        }

        private bool gPSHiddenPointSlopedDistanceSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopedDistanceSpecified {
            get {
                return this.gPSHiddenPointSlopedDistanceSpecifiedField;
            }
            set {
                this.gPSHiddenPointSlopedDistanceSpecifiedField = value;
            }
        }

        private bool gPSHiddenPointZenithAngleSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointZenithAngleSpecified {
            get {
                return this.gPSHiddenPointZenithAngleSpecifiedField;
            }
            set {
                this.gPSHiddenPointZenithAngleSpecifiedField = value;
            }
        }

        private bool gPSHiddenPointInclinationSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointInclinationSpecified {
            get {
                return this.gPSHiddenPointInclinationSpecifiedField;
            }
            set {
                this.gPSHiddenPointInclinationSpecifiedField = value;
            }
        }

        private bool gPSHiddenPointHeightDifferenceSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHeightDifferenceSpecified {
            get {
                return this.gPSHiddenPointHeightDifferenceSpecifiedField;
            }
            set {
                this.gPSHiddenPointHeightDifferenceSpecifiedField = value;
            }
        }

        private bool gPSHiddenPointEndAntennaHeightSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointEndAntennaHeightSpecified {
            get {
                return this.gPSHiddenPointEndAntennaHeightSpecifiedField;
            }
            set {
                this.gPSHiddenPointEndAntennaHeightSpecifiedField = value;
            }
        }

        private bool gPSHiddenPointStartAntennaHeightSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointStartAntennaHeightSpecified {
            get {
                return this.gPSHiddenPointStartAntennaHeightSpecifiedField;
            }
            set {
                this.gPSHiddenPointStartAntennaHeightSpecifiedField = value;
            }
        }
    }
}
