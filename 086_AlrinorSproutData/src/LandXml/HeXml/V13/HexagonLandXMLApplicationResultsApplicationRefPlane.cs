namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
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
        
        private string refPlaneOffsetValueField;
        
        private string refPlaneOffsetDefKindField;
        
        private System.Nullable<double> refPlaneStdDevField;
        
        private string refPlaneCoordTypeField;
        
        private string refPlanePointOutsideLimitField;
        
        private System.Nullable<double> refPlaneSpacingHAngleField;
        
        private System.Nullable<double> refPlaneSpacingVAngleField;
        
        private string refPlaneSpacingRangeField;
        
        private string refPlaneSpacingDistHzField;
        
        private string refPlaneSpacingDistVField;
        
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
        
        private string refPlaneHzGridField;
        
        private string refPlaneVGridField;
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneTaskName {
            get {
                return this.refPlaneTaskNameField;
            }
            set {
                this.refPlaneTaskNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneStationXCoord {
            get {
                if ((this.refPlaneStationXCoordField.HasValue == true)) {
                    return this.refPlaneStationXCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneStationXCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneStationXCoordSpecified {
            get {
                return this.refPlaneStationXCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneStationXCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneStationYCoord {
            get {
                if ((this.refPlaneStationYCoordField.HasValue == true)) {
                    return this.refPlaneStationYCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneStationYCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneStationYCoordSpecified {
            get {
                return this.refPlaneStationYCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneStationYCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneStationZCoord {
            get {
                if ((this.refPlaneStationZCoordField.HasValue == true)) {
                    return this.refPlaneStationZCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneStationZCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneStationZCoordSpecified {
            get {
                return this.refPlaneStationZCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneStationZCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneID {
            get {
                return this.refPlaneIDField;
            }
            set {
                this.refPlaneIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneType {
            get {
                return this.refPlaneTypeField;
            }
            set {
                this.refPlaneTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlanePointID {
            get {
                return this.refPlanePointIDField;
            }
            set {
                this.refPlanePointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneXCoord {
            get {
                if ((this.refPlaneXCoordField.HasValue == true)) {
                    return this.refPlaneXCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneXCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneXCoordSpecified {
            get {
                return this.refPlaneXCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneXCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneYCoord {
            get {
                if ((this.refPlaneYCoordField.HasValue == true)) {
                    return this.refPlaneYCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneYCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneYCoordSpecified {
            get {
                return this.refPlaneYCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneYCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneZCoord {
            get {
                if ((this.refPlaneZCoordField.HasValue == true)) {
                    return this.refPlaneZCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneZCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneZCoordSpecified {
            get {
                return this.refPlaneZCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneZCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlaneNumberPointsInLine {
            get {
                return this.refPlaneNumberPointsInLineField;
            }
            set {
                this.refPlaneNumberPointsInLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneOriginPointID {
            get {
                return this.refPlaneOriginPointIDField;
            }
            set {
                this.refPlaneOriginPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneOriginPointXCoord {
            get {
                if ((this.refPlaneOriginPointXCoordField.HasValue == true)) {
                    return this.refPlaneOriginPointXCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneOriginPointXCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneOriginPointXCoordSpecified {
            get {
                return this.refPlaneOriginPointXCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneOriginPointXCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneOriginPointYCoord {
            get {
                if ((this.refPlaneOriginPointYCoordField.HasValue == true)) {
                    return this.refPlaneOriginPointYCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneOriginPointYCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneOriginPointYCoordSpecified {
            get {
                return this.refPlaneOriginPointYCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneOriginPointYCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneOriginPointZCoord {
            get {
                if ((this.refPlaneOriginPointZCoordField.HasValue == true)) {
                    return this.refPlaneOriginPointZCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneOriginPointZCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneOriginPointZCoordSpecified {
            get {
                return this.refPlaneOriginPointZCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneOriginPointZCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneOffsetPointID {
            get {
                return this.refPlaneOffsetPointIDField;
            }
            set {
                this.refPlaneOffsetPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlaneOffsetValue {
            get {
                return this.refPlaneOffsetValueField;
            }
            set {
                this.refPlaneOffsetValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneOffsetDefKind {
            get {
                return this.refPlaneOffsetDefKindField;
            }
            set {
                this.refPlaneOffsetDefKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneStdDev {
            get {
                if ((this.refPlaneStdDevField.HasValue == true)) {
                    return this.refPlaneStdDevField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneStdDevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneStdDevSpecified {
            get {
                return this.refPlaneStdDevField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneStdDevField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlaneCoordType {
            get {
                return this.refPlaneCoordTypeField;
            }
            set {
                this.refPlaneCoordTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefPlanePointOutsideLimit {
            get {
                return this.refPlanePointOutsideLimitField;
            }
            set {
                this.refPlanePointOutsideLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSpacingHAngle {
            get {
                if ((this.refPlaneSpacingHAngleField.HasValue == true)) {
                    return this.refPlaneSpacingHAngleField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneSpacingHAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSpacingHAngleSpecified {
            get {
                return this.refPlaneSpacingHAngleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneSpacingHAngleField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSpacingVAngle {
            get {
                if ((this.refPlaneSpacingVAngleField.HasValue == true)) {
                    return this.refPlaneSpacingVAngleField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneSpacingVAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSpacingVAngleSpecified {
            get {
                return this.refPlaneSpacingVAngleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneSpacingVAngleField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlaneSpacingRange {
            get {
                return this.refPlaneSpacingRangeField;
            }
            set {
                this.refPlaneSpacingRangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlaneSpacingDistHz {
            get {
                return this.refPlaneSpacingDistHzField;
            }
            set {
                this.refPlaneSpacingDistHzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlaneSpacingDistV {
            get {
                return this.refPlaneSpacingDistVField;
            }
            set {
                this.refPlaneSpacingDistVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtEast {
            get {
                if ((this.refPlaneFirstPerimPtEastField.HasValue == true)) {
                    return this.refPlaneFirstPerimPtEastField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneFirstPerimPtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtEastSpecified {
            get {
                return this.refPlaneFirstPerimPtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneFirstPerimPtEastField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtNorth {
            get {
                if ((this.refPlaneFirstPerimPtNorthField.HasValue == true)) {
                    return this.refPlaneFirstPerimPtNorthField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneFirstPerimPtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtNorthSpecified {
            get {
                return this.refPlaneFirstPerimPtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneFirstPerimPtNorthField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtHeight {
            get {
                if ((this.refPlaneFirstPerimPtHeightField.HasValue == true)) {
                    return this.refPlaneFirstPerimPtHeightField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneFirstPerimPtHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtHeightSpecified {
            get {
                return this.refPlaneFirstPerimPtHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneFirstPerimPtHeightField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtHzAngle {
            get {
                if ((this.refPlaneFirstPerimPtHzAngleField.HasValue == true)) {
                    return this.refPlaneFirstPerimPtHzAngleField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneFirstPerimPtHzAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtHzAngleSpecified {
            get {
                return this.refPlaneFirstPerimPtHzAngleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneFirstPerimPtHzAngleField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtVAngle {
            get {
                if ((this.refPlaneFirstPerimPtVAngleField.HasValue == true)) {
                    return this.refPlaneFirstPerimPtVAngleField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneFirstPerimPtVAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtVAngleSpecified {
            get {
                return this.refPlaneFirstPerimPtVAngleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneFirstPerimPtVAngleField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtXCoord {
            get {
                if ((this.refPlaneFirstPerimPtXCoordField.HasValue == true)) {
                    return this.refPlaneFirstPerimPtXCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneFirstPerimPtXCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtXCoordSpecified {
            get {
                return this.refPlaneFirstPerimPtXCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneFirstPerimPtXCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtYCoord {
            get {
                if ((this.refPlaneFirstPerimPtYCoordField.HasValue == true)) {
                    return this.refPlaneFirstPerimPtYCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneFirstPerimPtYCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtYCoordSpecified {
            get {
                return this.refPlaneFirstPerimPtYCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneFirstPerimPtYCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtZCoord {
            get {
                if ((this.refPlaneFirstPerimPtZCoordField.HasValue == true)) {
                    return this.refPlaneFirstPerimPtZCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneFirstPerimPtZCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtZCoordSpecified {
            get {
                return this.refPlaneFirstPerimPtZCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneFirstPerimPtZCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimEasting {
            get {
                if ((this.refPlaneSecondPerimEastingField.HasValue == true)) {
                    return this.refPlaneSecondPerimEastingField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneSecondPerimEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimEastingSpecified {
            get {
                return this.refPlaneSecondPerimEastingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneSecondPerimEastingField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimNorthing {
            get {
                if ((this.refPlaneSecondPerimNorthingField.HasValue == true)) {
                    return this.refPlaneSecondPerimNorthingField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneSecondPerimNorthingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimNorthingSpecified {
            get {
                return this.refPlaneSecondPerimNorthingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneSecondPerimNorthingField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimHeight {
            get {
                if ((this.refPlaneSecondPerimHeightField.HasValue == true)) {
                    return this.refPlaneSecondPerimHeightField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneSecondPerimHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimHeightSpecified {
            get {
                return this.refPlaneSecondPerimHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneSecondPerimHeightField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtHzAngle {
            get {
                if ((this.refPlaneSecondPerimPtHzAngleField.HasValue == true)) {
                    return this.refPlaneSecondPerimPtHzAngleField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneSecondPerimPtHzAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtHzAngleSpecified {
            get {
                return this.refPlaneSecondPerimPtHzAngleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneSecondPerimPtHzAngleField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtVAngle {
            get {
                if ((this.refPlaneSecondPerimPtVAngleField.HasValue == true)) {
                    return this.refPlaneSecondPerimPtVAngleField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneSecondPerimPtVAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtVAngleSpecified {
            get {
                return this.refPlaneSecondPerimPtVAngleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneSecondPerimPtVAngleField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtXCoord {
            get {
                if ((this.refPlaneSecondPerimPtXCoordField.HasValue == true)) {
                    return this.refPlaneSecondPerimPtXCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneSecondPerimPtXCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtXCoordSpecified {
            get {
                return this.refPlaneSecondPerimPtXCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneSecondPerimPtXCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtYCoord {
            get {
                if ((this.refPlaneSecondPerimPtYCoordField.HasValue == true)) {
                    return this.refPlaneSecondPerimPtYCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneSecondPerimPtYCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtYCoordSpecified {
            get {
                return this.refPlaneSecondPerimPtYCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneSecondPerimPtYCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtZCoord {
            get {
                if ((this.refPlaneSecondPerimPtZCoordField.HasValue == true)) {
                    return this.refPlaneSecondPerimPtZCoordField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlaneSecondPerimPtZCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtZCoordSpecified {
            get {
                return this.refPlaneSecondPerimPtZCoordField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlaneSecondPerimPtZCoordField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlaneHzGrid {
            get {
                return this.refPlaneHzGridField;
            }
            set {
                this.refPlaneHzGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlaneVGrid {
            get {
                return this.refPlaneVGridField;
            }
            set {
                this.refPlaneVGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlaneNumberPtsScanned {
            get {
                return this.refPlaneNumberPtsScannedField;
            }
            set {
                this.refPlaneNumberPtsScannedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RefPlaneNumberPtsSkipped {
            get {
                return this.refPlaneNumberPtsSkippedField;
            }
            set {
                this.refPlaneNumberPtsSkippedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtEasting {
            get {
                if ((this.refPlanePolyPerimPtEastingField.HasValue == true)) {
                    return this.refPlanePolyPerimPtEastingField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlanePolyPerimPtEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtEastingSpecified {
            get {
                return this.refPlanePolyPerimPtEastingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlanePolyPerimPtEastingField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtNorthing {
            get {
                if ((this.refPlanePolyPerimPtNorthingField.HasValue == true)) {
                    return this.refPlanePolyPerimPtNorthingField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlanePolyPerimPtNorthingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtNorthingSpecified {
            get {
                return this.refPlanePolyPerimPtNorthingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlanePolyPerimPtNorthingField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtHt {
            get {
                if ((this.refPlanePolyPerimPtHtField.HasValue == true)) {
                    return this.refPlanePolyPerimPtHtField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlanePolyPerimPtHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtHtSpecified {
            get {
                return this.refPlanePolyPerimPtHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlanePolyPerimPtHtField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtHzAngle {
            get {
                if ((this.refPlanePolyPerimPtHzAngleField.HasValue == true)) {
                    return this.refPlanePolyPerimPtHzAngleField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlanePolyPerimPtHzAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtHzAngleSpecified {
            get {
                return this.refPlanePolyPerimPtHzAngleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlanePolyPerimPtHzAngleField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtVAngle {
            get {
                if ((this.refPlanePolyPerimPtVAngleField.HasValue == true)) {
                    return this.refPlanePolyPerimPtVAngleField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlanePolyPerimPtVAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtVAngleSpecified {
            get {
                return this.refPlanePolyPerimPtVAngleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlanePolyPerimPtVAngleField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtX {
            get {
                if ((this.refPlanePolyPerimPtXField.HasValue == true)) {
                    return this.refPlanePolyPerimPtXField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlanePolyPerimPtXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtXSpecified {
            get {
                return this.refPlanePolyPerimPtXField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlanePolyPerimPtXField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtY {
            get {
                if ((this.refPlanePolyPerimPtYField.HasValue == true)) {
                    return this.refPlanePolyPerimPtYField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlanePolyPerimPtYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtYSpecified {
            get {
                return this.refPlanePolyPerimPtYField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlanePolyPerimPtYField = default(System.Nullable<double>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtZ {
            get {
                if ((this.refPlanePolyPerimPtZField.HasValue == true)) {
                    return this.refPlanePolyPerimPtZField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.refPlanePolyPerimPtZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtZSpecified {
            get {
                return this.refPlanePolyPerimPtZField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.refPlanePolyPerimPtZField = default(System.Nullable<double>);
                }
            }
        }
        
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
