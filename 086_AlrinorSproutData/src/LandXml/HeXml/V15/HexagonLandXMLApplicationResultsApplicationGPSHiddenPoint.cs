namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint : ApplicationType {
        
        private string gPSHiddenPointIDField;
        private System.Nullable<double> gPSHiddenPointHeightPoint1Field;
        private System.Nullable<double> gPSHiddenPointHeightPoint2Field;
        private string gPSHiddenPointHeightKindField;
        private string gPSHiddenPointVDistKind1Field;
        private System.Nullable<double> gPSHiddenPointDiffHeight1Field;
        private System.Nullable<double> gPSHiddenPointVSlopeDist1Field;
        private System.Nullable<double> gPSHiddenPointVElevAngle1Field;
        private string gPSHiddenPointVDistKind2Field;
        private System.Nullable<double> gPSHiddenPointDiffHeight2Field;
        private System.Nullable<double> gPSHiddenPointVSlopeDist2Field;
        private System.Nullable<double> gPSHiddenPointVElevAngle2Field;
        private string gPSHiddenPointHeightOffsetKindField;
        private System.Nullable<double> gPSHiddenPointInstrumentHeight1Field;
        private System.Nullable<double> gPSHiddenPointTargetHeight1Field;
        private System.Nullable<double> gPSHiddenPointInstrumentHeight2Field;
        private System.Nullable<double> gPSHiddenPointTargetHeight2Field;
        private string gPSHiddenPointAuxPointField;
        private System.Nullable<double> gPSHiddenPointBearingField;
        private System.Nullable<double> gPSHiddenPointHzDistanceField;
        private string gPSHiddenPointBearingKindField;
        private string gPSHiddenPointBearingPointField;
        private string gPSHiddenPointDistanceKindField;
        private System.Nullable<double> gPSHiddenPointSlopeDistanceField;
        private System.Nullable<double> gPSHiddenPointElevationAngleField;
        private string gPSHiddenPointAuxPoint1Field;
        private string gPSHiddenPointAuxPoint2Field;
        private System.Nullable<double> gPSHiddenPointHzDistance1Field;
        private string gPSHiddenPointDistanceKind1Field;
        private System.Nullable<double> gPSHiddenPointSlopeDist1Field;
        private System.Nullable<double> gPSHiddenPointElevationAngle1Field;
        private System.Nullable<double> gPSHiddenPointHzDistance2Field;
        private string gPSHiddenPointDistanceKind2Field;
        private System.Nullable<double> gPSHiddenPointSlopeDist2Field;
        private System.Nullable<double> gPSHiddenPointElevationAngle2Field;
        private string gPSHiddenPointLocationField;
        private string gPSHiddenPointBearingKind1Field;
        private string gPSHiddenPointBearingPoint1Field;
        private System.Nullable<double> gPSHiddenPointBearing1Field;
        private string gPSHiddenPointBearingKind2Field;
        private string gPSHiddenPointBearingPoint2Field;
        private System.Nullable<double> gPSHiddenPointBearing2Field;
        private System.Nullable<double> gPSHiddenPointChainageField;
        private System.Nullable<double> gPSHiddenPointOffsetField;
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
        public double GPSHiddenPointHeightPoint1 {
            get {
                if ((this.gPSHiddenPointHeightPoint1Field.HasValue == true)) {
                    return this.gPSHiddenPointHeightPoint1Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointHeightPoint1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHeightPoint1Specified {
            get {
                return this.gPSHiddenPointHeightPoint1Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointHeightPoint1Field = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHeightPoint2 {
            get {
                if ((this.gPSHiddenPointHeightPoint2Field.HasValue == true)) {
                    return this.gPSHiddenPointHeightPoint2Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointHeightPoint2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHeightPoint2Specified {
            get {
                return this.gPSHiddenPointHeightPoint2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointHeightPoint2Field = null;
                }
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
                if ((this.gPSHiddenPointDiffHeight1Field.HasValue == true)) {
                    return this.gPSHiddenPointDiffHeight1Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointDiffHeight1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointDiffHeight1Specified {
            get {
                return this.gPSHiddenPointDiffHeight1Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointDiffHeight1Field = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVSlopeDist1 {
            get {
                if ((this.gPSHiddenPointVSlopeDist1Field.HasValue == true)) {
                    return this.gPSHiddenPointVSlopeDist1Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointVSlopeDist1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVSlopeDist1Specified {
            get {
                return this.gPSHiddenPointVSlopeDist1Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointVSlopeDist1Field = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVElevAngle1 {
            get {
                if ((this.gPSHiddenPointVElevAngle1Field.HasValue == true)) {
                    return this.gPSHiddenPointVElevAngle1Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointVElevAngle1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVElevAngle1Specified {
            get {
                return this.gPSHiddenPointVElevAngle1Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointVElevAngle1Field = null;
                }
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
                if ((this.gPSHiddenPointDiffHeight2Field.HasValue == true)) {
                    return this.gPSHiddenPointDiffHeight2Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointDiffHeight2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointDiffHeight2Specified {
            get {
                return this.gPSHiddenPointDiffHeight2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointDiffHeight2Field = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVSlopeDist2 {
            get {
                if ((this.gPSHiddenPointVSlopeDist2Field.HasValue == true)) {
                    return this.gPSHiddenPointVSlopeDist2Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointVSlopeDist2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVSlopeDist2Specified {
            get {
                return this.gPSHiddenPointVSlopeDist2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointVSlopeDist2Field = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointVElevAngle2 {
            get {
                if ((this.gPSHiddenPointVElevAngle2Field.HasValue == true)) {
                    return this.gPSHiddenPointVElevAngle2Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointVElevAngle2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointVElevAngle2Specified {
            get {
                return this.gPSHiddenPointVElevAngle2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointVElevAngle2Field = null;
                }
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
                if ((this.gPSHiddenPointInstrumentHeight1Field.HasValue == true)) {
                    return this.gPSHiddenPointInstrumentHeight1Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointInstrumentHeight1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointInstrumentHeight1Specified {
            get {
                return this.gPSHiddenPointInstrumentHeight1Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointInstrumentHeight1Field = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointTargetHeight1 {
            get {
                if ((this.gPSHiddenPointTargetHeight1Field.HasValue == true)) {
                    return this.gPSHiddenPointTargetHeight1Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointTargetHeight1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointTargetHeight1Specified {
            get {
                return this.gPSHiddenPointTargetHeight1Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointTargetHeight1Field = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointInstrumentHeight2 {
            get {
                if ((this.gPSHiddenPointInstrumentHeight2Field.HasValue == true)) {
                    return this.gPSHiddenPointInstrumentHeight2Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointInstrumentHeight2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointInstrumentHeight2Specified {
            get {
                return this.gPSHiddenPointInstrumentHeight2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointInstrumentHeight2Field = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointTargetHeight2 {
            get {
                if ((this.gPSHiddenPointTargetHeight2Field.HasValue == true)) {
                    return this.gPSHiddenPointTargetHeight2Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointTargetHeight2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointTargetHeight2Specified {
            get {
                return this.gPSHiddenPointTargetHeight2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointTargetHeight2Field = null;
                }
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
                if ((this.gPSHiddenPointBearingField.HasValue == true)) {
                    return this.gPSHiddenPointBearingField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointBearingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointBearingSpecified {
            get {
                return this.gPSHiddenPointBearingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointBearingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHzDistance {
            get {
                if ((this.gPSHiddenPointHzDistanceField.HasValue == true)) {
                    return this.gPSHiddenPointHzDistanceField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointHzDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHzDistanceSpecified {
            get {
                return this.gPSHiddenPointHzDistanceField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointHzDistanceField = null;
                }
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
                if ((this.gPSHiddenPointSlopeDistanceField.HasValue == true)) {
                    return this.gPSHiddenPointSlopeDistanceField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointSlopeDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDistanceSpecified {
            get {
                return this.gPSHiddenPointSlopeDistanceField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointSlopeDistanceField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointElevationAngle {
            get {
                if ((this.gPSHiddenPointElevationAngleField.HasValue == true)) {
                    return this.gPSHiddenPointElevationAngleField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointElevationAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointElevationAngleSpecified {
            get {
                return this.gPSHiddenPointElevationAngleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointElevationAngleField = null;
                }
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
                if ((this.gPSHiddenPointHzDistance1Field.HasValue == true)) {
                    return this.gPSHiddenPointHzDistance1Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointHzDistance1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHzDistance1Specified {
            get {
                return this.gPSHiddenPointHzDistance1Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointHzDistance1Field = null;
                }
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
                if ((this.gPSHiddenPointSlopeDist1Field.HasValue == true)) {
                    return this.gPSHiddenPointSlopeDist1Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointSlopeDist1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDist1Specified {
            get {
                return this.gPSHiddenPointSlopeDist1Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointSlopeDist1Field = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointElevationAngle1 {
            get {
                if ((this.gPSHiddenPointElevationAngle1Field.HasValue == true)) {
                    return this.gPSHiddenPointElevationAngle1Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointElevationAngle1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointElevationAngle1Specified {
            get {
                return this.gPSHiddenPointElevationAngle1Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointElevationAngle1Field = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointHzDistance2 {
            get {
                if ((this.gPSHiddenPointHzDistance2Field.HasValue == true)) {
                    return this.gPSHiddenPointHzDistance2Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointHzDistance2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointHzDistance2Specified {
            get {
                return this.gPSHiddenPointHzDistance2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointHzDistance2Field = null;
                }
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
                if ((this.gPSHiddenPointSlopeDist2Field.HasValue == true)) {
                    return this.gPSHiddenPointSlopeDist2Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointSlopeDist2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointSlopeDist2Specified {
            get {
                return this.gPSHiddenPointSlopeDist2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointSlopeDist2Field = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointElevationAngle2 {
            get {
                if ((this.gPSHiddenPointElevationAngle2Field.HasValue == true)) {
                    return this.gPSHiddenPointElevationAngle2Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointElevationAngle2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointElevationAngle2Specified {
            get {
                return this.gPSHiddenPointElevationAngle2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointElevationAngle2Field = null;
                }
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
                if ((this.gPSHiddenPointBearing1Field.HasValue == true)) {
                    return this.gPSHiddenPointBearing1Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointBearing1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointBearing1Specified {
            get {
                return this.gPSHiddenPointBearing1Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointBearing1Field = null;
                }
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
                if ((this.gPSHiddenPointBearing2Field.HasValue == true)) {
                    return this.gPSHiddenPointBearing2Field.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointBearing2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointBearing2Specified {
            get {
                return this.gPSHiddenPointBearing2Field.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointBearing2Field = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointChainage {
            get {
                if ((this.gPSHiddenPointChainageField.HasValue == true)) {
                    return this.gPSHiddenPointChainageField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointChainageSpecified {
            get {
                return this.gPSHiddenPointChainageField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointChainageField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double GPSHiddenPointOffset {
            get {
                if ((this.gPSHiddenPointOffsetField.HasValue == true)) {
                    return this.gPSHiddenPointOffsetField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.gPSHiddenPointOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GPSHiddenPointOffsetSpecified {
            get {
                return this.gPSHiddenPointOffsetField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.gPSHiddenPointOffsetField = null;
                }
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
    }
}
