using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V16 {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    public class HexagonLandXMLApplicationResultsApplicationRefPlane : ApplicationType {
        
        private string refPlaneTaskNameField;
        
        private double refPlaneStationXCoordField;
        
        private bool refPlaneStationXCoordFieldSpecified;
        
        private double refPlaneStationYCoordField;
        
        private bool refPlaneStationYCoordFieldSpecified;
        
        private double refPlaneStationZCoordField;
        
        private bool refPlaneStationZCoordFieldSpecified;
        
        private string refPlaneIDField;
        
        private string refPlaneTypeField;
        
        private string refPlanePointIDField;
        
        private double refPlaneXCoordField;
        
        private bool refPlaneXCoordFieldSpecified;
        
        private double refPlaneYCoordField;
        
        private bool refPlaneYCoordFieldSpecified;
        
        private double refPlaneZCoordField;
        
        private bool refPlaneZCoordFieldSpecified;
        
        private string refPlaneNumberPointsInLineField;
        
        private string refPlaneOriginPointIDField;
        
        private double refPlaneOriginPointXCoordField;
        
        private bool refPlaneOriginPointXCoordFieldSpecified;
        
        private double refPlaneOriginPointYCoordField;
        
        private bool refPlaneOriginPointYCoordFieldSpecified;
        
        private double refPlaneOriginPointZCoordField;
        
        private bool refPlaneOriginPointZCoordFieldSpecified;
        
        private string refPlaneOffsetPointIDField;
        
        private double refPlaneOffsetValueField;
        
        private bool refPlaneOffsetValueFieldSpecified;

        private string refPlaneOffsetDefKindField;
        
        private double refPlaneStdDevField;
        
        private bool refPlaneStdDevFieldSpecified;
        
        private string refPlaneCoordTypeField;
        
        private string refPlanePointOutsideLimitField;
        
        private double refPlaneSpacingHAngleField;
        
        private bool refPlaneSpacingHAngleFieldSpecified;
        
        private double refPlaneSpacingVAngleField;
        
        private bool refPlaneSpacingVAngleFieldSpecified;
        
        private double refPlaneSpacingRangeField;
        
        private bool refPlaneSpacingRangeFieldSpecified;
        
        private double refPlaneSpacingDistHzField;
        
        private bool refPlaneSpacingDistHzFieldSpecified;
        
        private double refPlaneSpacingDistVField;
        
        private bool refPlaneSpacingDistVFieldSpecified;
        
        private double refPlaneFirstPerimPtEastField;
        
        private bool refPlaneFirstPerimPtEastFieldSpecified;
        
        private double refPlaneFirstPerimPtNorthField;
        
        private bool refPlaneFirstPerimPtNorthFieldSpecified;
        
        private double refPlaneFirstPerimPtHeightField;
        
        private bool refPlaneFirstPerimPtHeightFieldSpecified;
        
        private double refPlaneFirstPerimPtHzAngleField;
        
        private bool refPlaneFirstPerimPtHzAngleFieldSpecified;
        
        private double refPlaneFirstPerimPtVAngleField;
        
        private bool refPlaneFirstPerimPtVAngleFieldSpecified;
        
        private double refPlaneFirstPerimPtXCoordField;
        
        private bool refPlaneFirstPerimPtXCoordFieldSpecified;
        
        private double refPlaneFirstPerimPtYCoordField;
        
        private bool refPlaneFirstPerimPtYCoordFieldSpecified;
        
        private double refPlaneFirstPerimPtZCoordField;
        
        private bool refPlaneFirstPerimPtZCoordFieldSpecified;
        
        private double refPlaneSecondPerimEastingField;
        
        private bool refPlaneSecondPerimEastingFieldSpecified;
        
        private double refPlaneSecondPerimNorthingField;
        
        private bool refPlaneSecondPerimNorthingFieldSpecified;
        
        private double refPlaneSecondPerimHeightField;
        
        private bool refPlaneSecondPerimHeightFieldSpecified;
        
        private double refPlaneSecondPerimPtHzAngleField;
        
        private bool refPlaneSecondPerimPtHzAngleFieldSpecified;
        
        private double refPlaneSecondPerimPtVAngleField;
        
        private bool refPlaneSecondPerimPtVAngleFieldSpecified;
        
        private double refPlaneSecondPerimPtXCoordField;
        
        private bool refPlaneSecondPerimPtXCoordFieldSpecified;
        
        private double refPlaneSecondPerimPtYCoordField;
        
        private bool refPlaneSecondPerimPtYCoordFieldSpecified;
        
        private double refPlaneSecondPerimPtZCoordField;
        
        private bool refPlaneSecondPerimPtZCoordFieldSpecified;
        
        private double refPlaneHzGridField;
        
        private bool refPlaneHzGridFieldSpecified;
        
        private double refPlaneVGridField;
        
        private bool refPlaneVGridFieldSpecified;
        
        private string refPlaneNumberPtsScannedField;
        
        private string refPlaneNumberPtsSkippedField;
        
        private double refPlanePolyPerimPtEastingField;
        
        private bool refPlanePolyPerimPtEastingFieldSpecified;
        
        private double refPlanePolyPerimPtNorthingField;
        
        private bool refPlanePolyPerimPtNorthingFieldSpecified;
        
        private double refPlanePolyPerimPtHtField;
        
        private bool refPlanePolyPerimPtHtFieldSpecified;
        
        private double refPlanePolyPerimPtHzAngleField;
        
        private bool refPlanePolyPerimPtHzAngleFieldSpecified;
        
        private double refPlanePolyPerimPtVAngleField;
        
        private bool refPlanePolyPerimPtVAngleFieldSpecified;
        
        private double refPlanePolyPerimPtXField;
        
        private bool refPlanePolyPerimPtXFieldSpecified;
        
        private double refPlanePolyPerimPtYField;
        
        private bool refPlanePolyPerimPtYFieldSpecified;
        
        private double refPlanePolyPerimPtZField;
        
        private bool refPlanePolyPerimPtZFieldSpecified;
        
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
                return this.refPlaneStationXCoordField;
            }
            set {
                this.refPlaneStationXCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneStationXCoordSpecified {
            get {
                return this.refPlaneStationXCoordFieldSpecified;
            }
            set {
                this.refPlaneStationXCoordFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneStationYCoord {
            get {
                return this.refPlaneStationYCoordField;
            }
            set {
                this.refPlaneStationYCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneStationYCoordSpecified {
            get {
                return this.refPlaneStationYCoordFieldSpecified;
            }
            set {
                this.refPlaneStationYCoordFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneStationZCoord {
            get {
                return this.refPlaneStationZCoordField;
            }
            set {
                this.refPlaneStationZCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneStationZCoordSpecified {
            get {
                return this.refPlaneStationZCoordFieldSpecified;
            }
            set {
                this.refPlaneStationZCoordFieldSpecified = value;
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
                return this.refPlaneXCoordField;
            }
            set {
                this.refPlaneXCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneXCoordSpecified {
            get {
                return this.refPlaneXCoordFieldSpecified;
            }
            set {
                this.refPlaneXCoordFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneYCoord {
            get {
                return this.refPlaneYCoordField;
            }
            set {
                this.refPlaneYCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneYCoordSpecified {
            get {
                return this.refPlaneYCoordFieldSpecified;
            }
            set {
                this.refPlaneYCoordFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneZCoord {
            get {
                return this.refPlaneZCoordField;
            }
            set {
                this.refPlaneZCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneZCoordSpecified {
            get {
                return this.refPlaneZCoordFieldSpecified;
            }
            set {
                this.refPlaneZCoordFieldSpecified = value;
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
                return this.refPlaneOriginPointXCoordField;
            }
            set {
                this.refPlaneOriginPointXCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneOriginPointXCoordSpecified {
            get {
                return this.refPlaneOriginPointXCoordFieldSpecified;
            }
            set {
                this.refPlaneOriginPointXCoordFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneOriginPointYCoord {
            get {
                return this.refPlaneOriginPointYCoordField;
            }
            set {
                this.refPlaneOriginPointYCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneOriginPointYCoordSpecified {
            get {
                return this.refPlaneOriginPointYCoordFieldSpecified;
            }
            set {
                this.refPlaneOriginPointYCoordFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneOriginPointZCoord {
            get {
                return this.refPlaneOriginPointZCoordField;
            }
            set {
                this.refPlaneOriginPointZCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneOriginPointZCoordSpecified {
            get {
                return this.refPlaneOriginPointZCoordFieldSpecified;
            }
            set {
                this.refPlaneOriginPointZCoordFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneOffsetValue {
            get {
                return this.refPlaneOffsetValueField;
            }
            set {
                this.refPlaneOffsetValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneOffsetValueSpecified {
            get {
                return this.refPlaneOffsetValueFieldSpecified;
            }
            set {
                this.refPlaneOffsetValueFieldSpecified = value;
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
                return this.refPlaneStdDevField;
            }
            set {
                this.refPlaneStdDevField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneStdDevSpecified {
            get {
                return this.refPlaneStdDevFieldSpecified;
            }
            set {
                this.refPlaneStdDevFieldSpecified = value;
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
                return this.refPlaneSpacingHAngleField;
            }
            set {
                this.refPlaneSpacingHAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSpacingHAngleSpecified {
            get {
                return this.refPlaneSpacingHAngleFieldSpecified;
            }
            set {
                this.refPlaneSpacingHAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSpacingVAngle {
            get {
                return this.refPlaneSpacingVAngleField;
            }
            set {
                this.refPlaneSpacingVAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSpacingVAngleSpecified {
            get {
                return this.refPlaneSpacingVAngleFieldSpecified;
            }
            set {
                this.refPlaneSpacingVAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSpacingRange {
            get {
                return this.refPlaneSpacingRangeField;
            }
            set {
                this.refPlaneSpacingRangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSpacingRangeSpecified {
            get {
                return this.refPlaneSpacingRangeFieldSpecified;
            }
            set {
                this.refPlaneSpacingRangeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSpacingDistHz {
            get {
                return this.refPlaneSpacingDistHzField;
            }
            set {
                this.refPlaneSpacingDistHzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSpacingDistHzSpecified {
            get {
                return this.refPlaneSpacingDistHzFieldSpecified;
            }
            set {
                this.refPlaneSpacingDistHzFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSpacingDistV {
            get {
                return this.refPlaneSpacingDistVField;
            }
            set {
                this.refPlaneSpacingDistVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSpacingDistVSpecified {
            get {
                return this.refPlaneSpacingDistVFieldSpecified;
            }
            set {
                this.refPlaneSpacingDistVFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtEast {
            get {
                return this.refPlaneFirstPerimPtEastField;
            }
            set {
                this.refPlaneFirstPerimPtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtEastSpecified {
            get {
                return this.refPlaneFirstPerimPtEastFieldSpecified;
            }
            set {
                this.refPlaneFirstPerimPtEastFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtNorth {
            get {
                return this.refPlaneFirstPerimPtNorthField;
            }
            set {
                this.refPlaneFirstPerimPtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtNorthSpecified {
            get {
                return this.refPlaneFirstPerimPtNorthFieldSpecified;
            }
            set {
                this.refPlaneFirstPerimPtNorthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtHeight {
            get {
                return this.refPlaneFirstPerimPtHeightField;
            }
            set {
                this.refPlaneFirstPerimPtHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtHeightSpecified {
            get {
                return this.refPlaneFirstPerimPtHeightFieldSpecified;
            }
            set {
                this.refPlaneFirstPerimPtHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtHzAngle {
            get {
                return this.refPlaneFirstPerimPtHzAngleField;
            }
            set {
                this.refPlaneFirstPerimPtHzAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtHzAngleSpecified {
            get {
                return this.refPlaneFirstPerimPtHzAngleFieldSpecified;
            }
            set {
                this.refPlaneFirstPerimPtHzAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtVAngle {
            get {
                return this.refPlaneFirstPerimPtVAngleField;
            }
            set {
                this.refPlaneFirstPerimPtVAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtVAngleSpecified {
            get {
                return this.refPlaneFirstPerimPtVAngleFieldSpecified;
            }
            set {
                this.refPlaneFirstPerimPtVAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtXCoord {
            get {
                return this.refPlaneFirstPerimPtXCoordField;
            }
            set {
                this.refPlaneFirstPerimPtXCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtXCoordSpecified {
            get {
                return this.refPlaneFirstPerimPtXCoordFieldSpecified;
            }
            set {
                this.refPlaneFirstPerimPtXCoordFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtYCoord {
            get {
                return this.refPlaneFirstPerimPtYCoordField;
            }
            set {
                this.refPlaneFirstPerimPtYCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtYCoordSpecified {
            get {
                return this.refPlaneFirstPerimPtYCoordFieldSpecified;
            }
            set {
                this.refPlaneFirstPerimPtYCoordFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneFirstPerimPtZCoord {
            get {
                return this.refPlaneFirstPerimPtZCoordField;
            }
            set {
                this.refPlaneFirstPerimPtZCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneFirstPerimPtZCoordSpecified {
            get {
                return this.refPlaneFirstPerimPtZCoordFieldSpecified;
            }
            set {
                this.refPlaneFirstPerimPtZCoordFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimEasting {
            get {
                return this.refPlaneSecondPerimEastingField;
            }
            set {
                this.refPlaneSecondPerimEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimEastingSpecified {
            get {
                return this.refPlaneSecondPerimEastingFieldSpecified;
            }
            set {
                this.refPlaneSecondPerimEastingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimNorthing {
            get {
                return this.refPlaneSecondPerimNorthingField;
            }
            set {
                this.refPlaneSecondPerimNorthingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimNorthingSpecified {
            get {
                return this.refPlaneSecondPerimNorthingFieldSpecified;
            }
            set {
                this.refPlaneSecondPerimNorthingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimHeight {
            get {
                return this.refPlaneSecondPerimHeightField;
            }
            set {
                this.refPlaneSecondPerimHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimHeightSpecified {
            get {
                return this.refPlaneSecondPerimHeightFieldSpecified;
            }
            set {
                this.refPlaneSecondPerimHeightFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtHzAngle {
            get {
                return this.refPlaneSecondPerimPtHzAngleField;
            }
            set {
                this.refPlaneSecondPerimPtHzAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtHzAngleSpecified {
            get {
                return this.refPlaneSecondPerimPtHzAngleFieldSpecified;
            }
            set {
                this.refPlaneSecondPerimPtHzAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtVAngle {
            get {
                return this.refPlaneSecondPerimPtVAngleField;
            }
            set {
                this.refPlaneSecondPerimPtVAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtVAngleSpecified {
            get {
                return this.refPlaneSecondPerimPtVAngleFieldSpecified;
            }
            set {
                this.refPlaneSecondPerimPtVAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtXCoord {
            get {
                return this.refPlaneSecondPerimPtXCoordField;
            }
            set {
                this.refPlaneSecondPerimPtXCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtXCoordSpecified {
            get {
                return this.refPlaneSecondPerimPtXCoordFieldSpecified;
            }
            set {
                this.refPlaneSecondPerimPtXCoordFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtYCoord {
            get {
                return this.refPlaneSecondPerimPtYCoordField;
            }
            set {
                this.refPlaneSecondPerimPtYCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtYCoordSpecified {
            get {
                return this.refPlaneSecondPerimPtYCoordFieldSpecified;
            }
            set {
                this.refPlaneSecondPerimPtYCoordFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneSecondPerimPtZCoord {
            get {
                return this.refPlaneSecondPerimPtZCoordField;
            }
            set {
                this.refPlaneSecondPerimPtZCoordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneSecondPerimPtZCoordSpecified {
            get {
                return this.refPlaneSecondPerimPtZCoordFieldSpecified;
            }
            set {
                this.refPlaneSecondPerimPtZCoordFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneHzGrid {
            get {
                return this.refPlaneHzGridField;
            }
            set {
                this.refPlaneHzGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneHzGridSpecified {
            get {
                return this.refPlaneHzGridFieldSpecified;
            }
            set {
                this.refPlaneHzGridFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlaneVGrid {
            get {
                return this.refPlaneVGridField;
            }
            set {
                this.refPlaneVGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlaneVGridSpecified {
            get {
                return this.refPlaneVGridFieldSpecified;
            }
            set {
                this.refPlaneVGridFieldSpecified = value;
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
                return this.refPlanePolyPerimPtEastingField;
            }
            set {
                this.refPlanePolyPerimPtEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtEastingSpecified {
            get {
                return this.refPlanePolyPerimPtEastingFieldSpecified;
            }
            set {
                this.refPlanePolyPerimPtEastingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtNorthing {
            get {
                return this.refPlanePolyPerimPtNorthingField;
            }
            set {
                this.refPlanePolyPerimPtNorthingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtNorthingSpecified {
            get {
                return this.refPlanePolyPerimPtNorthingFieldSpecified;
            }
            set {
                this.refPlanePolyPerimPtNorthingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtHt {
            get {
                return this.refPlanePolyPerimPtHtField;
            }
            set {
                this.refPlanePolyPerimPtHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtHtSpecified {
            get {
                return this.refPlanePolyPerimPtHtFieldSpecified;
            }
            set {
                this.refPlanePolyPerimPtHtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtHzAngle {
            get {
                return this.refPlanePolyPerimPtHzAngleField;
            }
            set {
                this.refPlanePolyPerimPtHzAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtHzAngleSpecified {
            get {
                return this.refPlanePolyPerimPtHzAngleFieldSpecified;
            }
            set {
                this.refPlanePolyPerimPtHzAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtVAngle {
            get {
                return this.refPlanePolyPerimPtVAngleField;
            }
            set {
                this.refPlanePolyPerimPtVAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtVAngleSpecified {
            get {
                return this.refPlanePolyPerimPtVAngleFieldSpecified;
            }
            set {
                this.refPlanePolyPerimPtVAngleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtX {
            get {
                return this.refPlanePolyPerimPtXField;
            }
            set {
                this.refPlanePolyPerimPtXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtXSpecified {
            get {
                return this.refPlanePolyPerimPtXFieldSpecified;
            }
            set {
                this.refPlanePolyPerimPtXFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtY {
            get {
                return this.refPlanePolyPerimPtYField;
            }
            set {
                this.refPlanePolyPerimPtYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtYSpecified {
            get {
                return this.refPlanePolyPerimPtYFieldSpecified;
            }
            set {
                this.refPlanePolyPerimPtYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefPlanePolyPerimPtZ {
            get {
                return this.refPlanePolyPerimPtZField;
            }
            set {
                this.refPlanePolyPerimPtZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefPlanePolyPerimPtZSpecified {
            get {
                return this.refPlanePolyPerimPtZFieldSpecified;
            }
            set {
                this.refPlanePolyPerimPtZFieldSpecified = value;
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
