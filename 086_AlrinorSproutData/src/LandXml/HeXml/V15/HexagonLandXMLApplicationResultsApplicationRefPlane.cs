#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationRefPlane : ApplicationType {
        
        private string refPlaneTaskNameField;
        
        private System.Nullable<double> refPlaneStationXCoordField;
        
        private System.Nullable<double> refPlaneStationYCoordField;
        
        private System.Nullable<double> refPlaneStationZCoordField;
        
        private string refPlaneIDField;
        
        private string refPlaneTypeField;
        
        private string refPlanePointIDField;
        
        private System.Nullable<double> refPlaneXCoordField;
        
        private System.Nullable<double> refPlaneYCoordField;
        
        private System.Nullable<double> refPlaneZCoordField;
        
        private string refPlaneNumberPointsInLineField;
        
        private string refPlaneOriginPointIDField;
        
        private System.Nullable<double> refPlaneOriginPointXCoordField;
        
        private System.Nullable<double> refPlaneOriginPointYCoordField;
        
        private System.Nullable<double> refPlaneOriginPointZCoordField;
        
        private string refPlaneOffsetPointIDField;
        
        private System.Nullable<double> refPlaneOffsetValueField;
        
        private string refPlaneOffsetDefKindField;
        
        private System.Nullable<double> refPlaneStdDevField;
        
        private string refPlaneCoordTypeField;
        
        private string refPlanePointOutsideLimitField;
        
        private System.Nullable<double> refPlaneSpacingHAngleField;
        
        private System.Nullable<double> refPlaneSpacingVAngleField;
        
        private System.Nullable<double> refPlaneSpacingRangeField;
        
        private System.Nullable<double> refPlaneSpacingDistHzField;
        
        private System.Nullable<double> refPlaneSpacingDistVField;
        
        private System.Nullable<double> refPlaneFirstPerimPtEastField;
        
        private System.Nullable<double> refPlaneFirstPerimPtNorthField;
        
        private System.Nullable<double> refPlaneFirstPerimPtHeightField;
        
        private System.Nullable<double> refPlaneFirstPerimPtHzAngleField;
        
        private System.Nullable<double> refPlaneFirstPerimPtVAngleField;
        
        private System.Nullable<double> refPlaneFirstPerimPtXCoordField;
        
        private System.Nullable<double> refPlaneFirstPerimPtYCoordField;
        
        private System.Nullable<double> refPlaneFirstPerimPtZCoordField;
        
        private System.Nullable<double> refPlaneSecondPerimEastingField;
        
        private System.Nullable<double> refPlaneSecondPerimNorthingField;
        
        private System.Nullable<double> refPlaneSecondPerimHeightField;
        
        private System.Nullable<double> refPlaneSecondPerimPtHzAngleField;
        
        private System.Nullable<double> refPlaneSecondPerimPtVAngleField;
        
        private System.Nullable<double> refPlaneSecondPerimPtXCoordField;
        
        private System.Nullable<double> refPlaneSecondPerimPtYCoordField;
        
        private System.Nullable<double> refPlaneSecondPerimPtZCoordField;
        
        private System.Nullable<double> refPlaneHzGridField;
        
        private System.Nullable<double> refPlaneVGridField;
        
        private string refPlaneNumberPtsScannedField;
        
        private string refPlaneNumberPtsSkippedField;
        
        private System.Nullable<double> refPlanePolyPerimPtEastingField;
        
        private System.Nullable<double> refPlanePolyPerimPtNorthingField;
        
        private System.Nullable<double> refPlanePolyPerimPtHtField;
        
        private System.Nullable<double> refPlanePolyPerimPtHzAngleField;
        
        private System.Nullable<double> refPlanePolyPerimPtVAngleField;
        
        private System.Nullable<double> refPlanePolyPerimPtXField;
        
        private System.Nullable<double> refPlanePolyPerimPtYField;
        
        private System.Nullable<double> refPlanePolyPerimPtZField;
        
        private string refPlanePolyPerimPtCounterField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneTaskName {
            get {
                return this.refPlaneTaskNameField;
            }
            set {
                this.refPlaneTaskNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneStationXCoord {
            get {
                if (this.refPlaneStationXCoordField.HasValue) {
                    return this.refPlaneStationXCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneStationXCoordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneStationXCoordSpecified {
            get {
                return this.refPlaneStationXCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneStationXCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneStationYCoord {
            get {
                if (this.refPlaneStationYCoordField.HasValue) {
                    return this.refPlaneStationYCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneStationYCoordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneStationYCoordSpecified {
            get {
                return this.refPlaneStationYCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneStationYCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneStationZCoord {
            get {
                if (this.refPlaneStationZCoordField.HasValue) {
                    return this.refPlaneStationZCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneStationZCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneStationZCoordSpecified {
            get {
                return this.refPlaneStationZCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneStationZCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneID {
            get {
                return this.refPlaneIDField;
            }
            set {
                this.refPlaneIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneType {
            get {
                return this.refPlaneTypeField;
            }
            set {
                this.refPlaneTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlanePointID {
            get {
                return this.refPlanePointIDField;
            }
            set {
                this.refPlanePointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneXCoord {
            get {
                if (this.refPlaneXCoordField.HasValue) {
                    return this.refPlaneXCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneXCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneXCoordSpecified {
            get {
                return this.refPlaneXCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneXCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneYCoord {
            get {
                if (this.refPlaneYCoordField.HasValue) {
                    return this.refPlaneYCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneYCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneYCoordSpecified {
            get {
                return this.refPlaneYCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneYCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneZCoord {
            get {
                if (this.refPlaneZCoordField.HasValue) {
                    return this.refPlaneZCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneZCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneZCoordSpecified {
            get {
                return this.refPlaneZCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneZCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlaneNumberPointsInLine {
            get {
                return this.refPlaneNumberPointsInLineField;
            }
            set {
                this.refPlaneNumberPointsInLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneOriginPointID {
            get {
                return this.refPlaneOriginPointIDField;
            }
            set {
                this.refPlaneOriginPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneOriginPointXCoord {
            get {
                if (this.refPlaneOriginPointXCoordField.HasValue) {
                    return this.refPlaneOriginPointXCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneOriginPointXCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneOriginPointXCoordSpecified {
            get {
                return this.refPlaneOriginPointXCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneOriginPointXCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneOriginPointYCoord {
            get {
                if (this.refPlaneOriginPointYCoordField.HasValue) {
                    return this.refPlaneOriginPointYCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneOriginPointYCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneOriginPointYCoordSpecified {
            get {
                return this.refPlaneOriginPointYCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneOriginPointYCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneOriginPointZCoord {
            get {
                if (this.refPlaneOriginPointZCoordField.HasValue) {
                    return this.refPlaneOriginPointZCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneOriginPointZCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneOriginPointZCoordSpecified {
            get {
                return this.refPlaneOriginPointZCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneOriginPointZCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneOffsetPointID {
            get {
                return this.refPlaneOffsetPointIDField;
            }
            set {
                this.refPlaneOffsetPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneOffsetValue {
            get {
                if (this.refPlaneOffsetValueField.HasValue) {
                    return this.refPlaneOffsetValueField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneOffsetValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneOffsetValueSpecified {
            get {
                return this.refPlaneOffsetValueField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneOffsetValueField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneOffsetDefKind {
            get {
                return this.refPlaneOffsetDefKindField;
            }
            set {
                this.refPlaneOffsetDefKindField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneStdDev {
            get {
                if (this.refPlaneStdDevField.HasValue) {
                    return this.refPlaneStdDevField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneStdDevField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneStdDevSpecified {
            get {
                return this.refPlaneStdDevField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneStdDevField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneCoordType {
            get {
                return this.refPlaneCoordTypeField;
            }
            set {
                this.refPlaneCoordTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlanePointOutsideLimit {
            get {
                return this.refPlanePointOutsideLimitField;
            }
            set {
                this.refPlanePointOutsideLimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSpacingHAngle {
            get {
                if (this.refPlaneSpacingHAngleField.HasValue) {
                    return this.refPlaneSpacingHAngleField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSpacingHAngleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSpacingHAngleSpecified {
            get {
                return this.refPlaneSpacingHAngleField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSpacingHAngleField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSpacingVAngle {
            get {
                if (this.refPlaneSpacingVAngleField.HasValue) {
                    return this.refPlaneSpacingVAngleField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSpacingVAngleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSpacingVAngleSpecified {
            get {
                return this.refPlaneSpacingVAngleField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSpacingVAngleField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSpacingRange {
            get {
                if (this.refPlaneSpacingRangeField.HasValue) {
                    return this.refPlaneSpacingRangeField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSpacingRangeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSpacingRangeSpecified {
            get {
                return this.refPlaneSpacingRangeField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSpacingRangeField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSpacingDistHz {
            get {
                if (this.refPlaneSpacingDistHzField.HasValue) {
                    return this.refPlaneSpacingDistHzField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSpacingDistHzField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSpacingDistHzSpecified {
            get {
                return this.refPlaneSpacingDistHzField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSpacingDistHzField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSpacingDistV {
            get {
                if (this.refPlaneSpacingDistVField.HasValue) {
                    return this.refPlaneSpacingDistVField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSpacingDistVField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSpacingDistVSpecified {
            get {
                return this.refPlaneSpacingDistVField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSpacingDistVField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtEast {
            get {
                if (this.refPlaneFirstPerimPtEastField.HasValue) {
                    return this.refPlaneFirstPerimPtEastField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneFirstPerimPtEastField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtEastSpecified {
            get {
                return this.refPlaneFirstPerimPtEastField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneFirstPerimPtEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtNorth {
            get {
                if (this.refPlaneFirstPerimPtNorthField.HasValue) {
                    return this.refPlaneFirstPerimPtNorthField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneFirstPerimPtNorthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtNorthSpecified {
            get {
                return this.refPlaneFirstPerimPtNorthField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneFirstPerimPtNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtHeight {
            get {
                if (this.refPlaneFirstPerimPtHeightField.HasValue) {
                    return this.refPlaneFirstPerimPtHeightField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneFirstPerimPtHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtHeightSpecified {
            get {
                return this.refPlaneFirstPerimPtHeightField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneFirstPerimPtHeightField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtHzAngle {
            get {
                if (this.refPlaneFirstPerimPtHzAngleField.HasValue) {
                    return this.refPlaneFirstPerimPtHzAngleField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneFirstPerimPtHzAngleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtHzAngleSpecified {
            get {
                return this.refPlaneFirstPerimPtHzAngleField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneFirstPerimPtHzAngleField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtVAngle {
            get {
                if (this.refPlaneFirstPerimPtVAngleField.HasValue) {
                    return this.refPlaneFirstPerimPtVAngleField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneFirstPerimPtVAngleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtVAngleSpecified {
            get {
                return this.refPlaneFirstPerimPtVAngleField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneFirstPerimPtVAngleField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtXCoord {
            get {
                if (this.refPlaneFirstPerimPtXCoordField.HasValue) {
                    return this.refPlaneFirstPerimPtXCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneFirstPerimPtXCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtXCoordSpecified {
            get {
                return this.refPlaneFirstPerimPtXCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneFirstPerimPtXCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtYCoord {
            get {
                if (this.refPlaneFirstPerimPtYCoordField.HasValue) {
                    return this.refPlaneFirstPerimPtYCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneFirstPerimPtYCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtYCoordSpecified {
            get {
                return this.refPlaneFirstPerimPtYCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneFirstPerimPtYCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtZCoord {
            get {
                if (this.refPlaneFirstPerimPtZCoordField.HasValue) {
                    return this.refPlaneFirstPerimPtZCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneFirstPerimPtZCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtZCoordSpecified {
            get {
                return this.refPlaneFirstPerimPtZCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneFirstPerimPtZCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimEasting {
            get {
                if (this.refPlaneSecondPerimEastingField.HasValue) {
                    return this.refPlaneSecondPerimEastingField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSecondPerimEastingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimEastingSpecified {
            get {
                return this.refPlaneSecondPerimEastingField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSecondPerimEastingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimNorthing {
            get {
                if (this.refPlaneSecondPerimNorthingField.HasValue) {
                    return this.refPlaneSecondPerimNorthingField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSecondPerimNorthingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimNorthingSpecified {
            get {
                return this.refPlaneSecondPerimNorthingField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSecondPerimNorthingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimHeight {
            get {
                if (this.refPlaneSecondPerimHeightField.HasValue) {
                    return this.refPlaneSecondPerimHeightField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSecondPerimHeightField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimHeightSpecified {
            get {
                return this.refPlaneSecondPerimHeightField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSecondPerimHeightField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtHzAngle {
            get {
                if (this.refPlaneSecondPerimPtHzAngleField.HasValue) {
                    return this.refPlaneSecondPerimPtHzAngleField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSecondPerimPtHzAngleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtHzAngleSpecified {
            get {
                return this.refPlaneSecondPerimPtHzAngleField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSecondPerimPtHzAngleField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtVAngle {
            get {
                if (this.refPlaneSecondPerimPtVAngleField.HasValue) {
                    return this.refPlaneSecondPerimPtVAngleField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSecondPerimPtVAngleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtVAngleSpecified {
            get {
                return this.refPlaneSecondPerimPtVAngleField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSecondPerimPtVAngleField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtXCoord {
            get {
                if (this.refPlaneSecondPerimPtXCoordField.HasValue) {
                    return this.refPlaneSecondPerimPtXCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSecondPerimPtXCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtXCoordSpecified {
            get {
                return this.refPlaneSecondPerimPtXCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSecondPerimPtXCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtYCoord {
            get {
                if (this.refPlaneSecondPerimPtYCoordField.HasValue) {
                    return this.refPlaneSecondPerimPtYCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSecondPerimPtYCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtYCoordSpecified {
            get {
                return this.refPlaneSecondPerimPtYCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSecondPerimPtYCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtZCoord {
            get {
                if (this.refPlaneSecondPerimPtZCoordField.HasValue) {
                    return this.refPlaneSecondPerimPtZCoordField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneSecondPerimPtZCoordField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtZCoordSpecified {
            get {
                return this.refPlaneSecondPerimPtZCoordField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneSecondPerimPtZCoordField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneHzGrid {
            get {
                if (this.refPlaneHzGridField.HasValue) {
                    return this.refPlaneHzGridField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneHzGridField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneHzGridSpecified {
            get {
                return this.refPlaneHzGridField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneHzGridField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneVGrid {
            get {
                if (this.refPlaneVGridField.HasValue) {
                    return this.refPlaneVGridField.Value;
                }
                return 0D;
            }
            set {
                this.refPlaneVGridField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneVGridSpecified {
            get {
                return this.refPlaneVGridField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlaneVGridField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlaneNumberPtsScanned {
            get {
                return this.refPlaneNumberPtsScannedField;
            }
            set {
                this.refPlaneNumberPtsScannedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlaneNumberPtsSkipped {
            get {
                return this.refPlaneNumberPtsSkippedField;
            }
            set {
                this.refPlaneNumberPtsSkippedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtEasting {
            get {
                if (this.refPlanePolyPerimPtEastingField.HasValue) {
                    return this.refPlanePolyPerimPtEastingField.Value;
                }
                return 0D;
            }
            set {
                this.refPlanePolyPerimPtEastingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtEastingSpecified {
            get {
                return this.refPlanePolyPerimPtEastingField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlanePolyPerimPtEastingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtNorthing {
            get {
                if (this.refPlanePolyPerimPtNorthingField.HasValue) {
                    return this.refPlanePolyPerimPtNorthingField.Value;
                }
                return 0D;
            }
            set {
                this.refPlanePolyPerimPtNorthingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtNorthingSpecified {
            get {
                return this.refPlanePolyPerimPtNorthingField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlanePolyPerimPtNorthingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtHt {
            get {
                if (this.refPlanePolyPerimPtHtField.HasValue) {
                    return this.refPlanePolyPerimPtHtField.Value;
                }
                return 0D;
            }
            set {
                this.refPlanePolyPerimPtHtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtHtSpecified {
            get {
                return this.refPlanePolyPerimPtHtField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlanePolyPerimPtHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtHzAngle {
            get {
                if (this.refPlanePolyPerimPtHzAngleField.HasValue) {
                    return this.refPlanePolyPerimPtHzAngleField.Value;
                }
                return 0D;
            }
            set {
                this.refPlanePolyPerimPtHzAngleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtHzAngleSpecified {
            get {
                return this.refPlanePolyPerimPtHzAngleField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlanePolyPerimPtHzAngleField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtVAngle {
            get {
                if (this.refPlanePolyPerimPtVAngleField.HasValue) {
                    return this.refPlanePolyPerimPtVAngleField.Value;
                }
                return 0D;
            }
            set {
                this.refPlanePolyPerimPtVAngleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtVAngleSpecified {
            get {
                return this.refPlanePolyPerimPtVAngleField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlanePolyPerimPtVAngleField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtX {
            get {
                if (this.refPlanePolyPerimPtXField.HasValue) {
                    return this.refPlanePolyPerimPtXField.Value;
                }
                return 0D;
            }
            set {
                this.refPlanePolyPerimPtXField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtXSpecified {
            get {
                return this.refPlanePolyPerimPtXField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlanePolyPerimPtXField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtY {
            get {
                if (this.refPlanePolyPerimPtYField.HasValue) {
                    return this.refPlanePolyPerimPtYField.Value;
                }
                return 0D;
            }
            set {
                this.refPlanePolyPerimPtYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtYSpecified {
            get {
                return this.refPlanePolyPerimPtYField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlanePolyPerimPtYField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtZ {
            get {
                if (this.refPlanePolyPerimPtZField.HasValue) {
                    return this.refPlanePolyPerimPtZField.Value;
                }
                return 0D;
            }
            set {
                this.refPlanePolyPerimPtZField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtZSpecified {
            get {
                return this.refPlanePolyPerimPtZField.HasValue;
            }
            set {
                if (!value) {
                    this.refPlanePolyPerimPtZField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlanePolyPerimPtCounter {
            get {
                return this.refPlanePolyPerimPtCounterField;
            }
            set {
                this.refPlanePolyPerimPtCounterField = value;
            }
        }

    }
}
#pragma warning restore 1591
