namespace Alrinor.Sprout.Data.LandXml.HeXml.V13
{
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationCOGO : ApplicationType {
        
        private string cOGOTaskField;
        
        private string cOGOSubTaskField;
        
        private string cOGOMethodField;
        
        private string cOGOCoordSourceField;
        
        private string cOGOComputedPointIDField;
        
        private System.Nullable<double> cOGOTraverseDirectionField;
        
        private System.Nullable<double> cOGOHzDistField;
        
        private System.Nullable<double> cOGOOffsetField;
        
        private System.Nullable<double> cOGOQuadrantField;
        
        private string cOGOTraverseFromPointIDField;
        
        private string cOGOIntersectionMethodField;
        
        private string cOGOPoint1IDField;
        
        private string cOGOPoint2IDField;
        
        private string cOGOPoint3IDField;
        
        private string cOGOPoint4IDField;
        
        private string cOGODirectionLine1Field;
        
        private string cOGODirectionLine2Field;
        
        private string cOGOHzDistLine1Field;
        
        private string cOGOHzDistLine2Field;
        
        private string cOGOOffsetLine1Field;
        
        private string cOGOOffsetLine2Field;
        
        private string cOGOQuadrantLine1Field;
        
        private string cOGOQuadrantLine2Field;
        
        private System.Nullable<double> cOGODiffEastingField;
        
        private System.Nullable<double> cOGODiffNorthingField;
        
        private System.Nullable<double> cOGODiffHtField;
        
        private System.Nullable<double> cOGOGradeAngularField;
        
        private System.Nullable<float> cOGOGradePercentField;
        
        private System.Nullable<double> cOGOSlopeDistField;
        
        private System.Nullable<double> cOGOBearingField;
        
        private System.Nullable<double> cOGOGradeField;
        
        private System.Nullable<double> cOGOArcLengthField;
        
        private System.Nullable<double> cOGOArcRadiusField;
        
        private string cOGOArcStartPtField;
        
        private System.Nullable<double> cOGOArcStartPtEastField;
        
        private System.Nullable<double> cOGOArcStartPtNorthField;
        
        private System.Nullable<double> cOGOArcStartPtEllHtField;
        
        private System.Nullable<double> cOGOArcStartPtOrthoHtField;
        
        private string cOGOArc2ndPtIDField;
        
        private System.Nullable<double> cOGOArc2ndPtEastField;
        
        private System.Nullable<double> cOGOArc2ndPtNorthField;
        
        private System.Nullable<double> cOGOArc2ndPtEllhtField;
        
        private System.Nullable<double> cOGOArc2ndPtOrthoHtField;
        
        private string cOGOArcEndPtIDField;
        
        private System.Nullable<double> cOGOArcEndPtEastField;
        
        private System.Nullable<double> cOGOArcEndPtNorthField;
        
        private System.Nullable<double> cOGOArcEndPtEllHtField;
        
        private System.Nullable<double> cOGOEndPtOrthoHtField;
        
        private string cOGOOffsetPtIDField;
        
        private System.Nullable<double> cOGOOffsetPtEastField;
        
        private System.Nullable<double> cOGOOffestPtNorthField;
        
        private System.Nullable<double> cOGOOffsetPtEllHtField;
        
        private System.Nullable<double> cOGOOffsetPtOrthoHtField;
        
        private System.Nullable<double> cOGOOffsetPtBearingField;
        
        private string cOGOBasePtIDField;
        
        private System.Nullable<double> cOGOBasePtEastField;
        
        private System.Nullable<double> cOGOBasePtNorthField;
        
        private System.Nullable<double> cOGOBasePtEllHtField;
        
        private System.Nullable<double> cOGOBasePtOrthHtField;
        
        private string cOGOCenterPtIDField;
        
        private System.Nullable<double> cOGOCenterPtEastField;
        
        private System.Nullable<double> cOGOCenterPtNorthField;
        
        private System.Nullable<double> cOGOCenterPtEllHtField;
        
        private System.Nullable<double> cOGOCenterPtOrthoHtField;
        
        private string cOGONoPointsCreatedField;
        
        private string cOGONoSegmentsField;
        
        private System.Nullable<double> cOGOSegmentLengthField;
        
        private string cOGOSegmentationMethodField;
        
        private string cOGOPointsSkippedNoField;
        
        private System.Nullable<double> cOGORotationField;
        
        private System.Nullable<double> cOGOScaleField;
        
        private System.Nullable<double> cOGOEastShiftField;
        
        private System.Nullable<double> cOGONorthShiftField;
        
        private System.Nullable<double> cOGOHtShiftField;
        
        private string cOGOMatchKindField;
        
        private string cOGOCommonPtPairsNoField;
        
        private System.Nullable<double> cOGOResidualEastField;
        
        private System.Nullable<double> cOGOResidualNorthField;
        
        private System.Nullable<double> cOGOResidualHtField;
        
        private string cOGOSourcePtIDField;
        
        private System.Nullable<double> cOGOSourcePtEastField;
        
        private System.Nullable<double> cOGOSourcePtNorthField;
        
        private System.Nullable<double> cOGOSourcePtHtField;
        
        private string cOGOTargetPtIDField;
        
        private System.Nullable<double> cOGOTargetPtEastField;
        
        private System.Nullable<double> cOGOTargetPtNorthField;
        
        private System.Nullable<double> cOGOTargetPtHeightField;
        
        private System.Nullable<double> cOGOAreaField;
        
        private string cOGOAreaIDField;
        
        private System.Nullable<double> cOGOSubArea1SizeField;
        
        private System.Nullable<double> cOGOSubArea2SizeField;
        
        private System.Nullable<double> cOGODistAlongLineField;
        
        private string cOGODivisionMethodField;
        
        private string cOGOAreaNoPtsField;
        
        private System.Nullable<double> cOGORotationPtEastField;
        
        private System.Nullable<double> cOGORotationPtNegativeEastField;
        
        private string cOGORotationPtIDField;
        
        private System.Nullable<double> cOGORotationPtEllHtField;
        
        private System.Nullable<double> cOGORotationPtNorthField;
        
        private System.Nullable<double> cOGORotationPtOrthoHtField;
        
        private string cOGODirectionMethodField;
        
        private string cOGOOffsetLineMethodField;

        public HexagonLandXMLApplicationResultsApplicationCOGO() {
            
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOTask {
            get {
                return this.cOGOTaskField;
            }
            set {
                this.cOGOTaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOSubTask {
            get {
                return this.cOGOSubTaskField;
            }
            set {
                this.cOGOSubTaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOMethod {
            get {
                return this.cOGOMethodField;
            }
            set {
                this.cOGOMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOCoordSource {
            get {
                return this.cOGOCoordSourceField;
            }
            set {
                this.cOGOCoordSourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOComputedPointID {
            get {
                return this.cOGOComputedPointIDField;
            }
            set {
                this.cOGOComputedPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTraverseDirection {
            get {
                if ((this.cOGOTraverseDirectionField.HasValue == true)) {
                    return this.cOGOTraverseDirectionField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOTraverseDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTraverseDirectionSpecified {
            get {
                return this.cOGOTraverseDirectionField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOTraverseDirectionField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOHzDist {
            get {
                if ((this.cOGOHzDistField.HasValue == true)) {
                    return this.cOGOHzDistField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOHzDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOHzDistSpecified {
            get {
                return this.cOGOHzDistField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOHzDistField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffset {
            get {
                if ((this.cOGOOffsetField.HasValue == true)) {
                    return this.cOGOOffsetField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOOffsetSpecified {
            get {
                return this.cOGOOffsetField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOOffsetField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOQuadrant {
            get {
                if ((this.cOGOQuadrantField.HasValue == true)) {
                    return this.cOGOQuadrantField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOQuadrantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOQuadrantSpecified {
            get {
                return this.cOGOQuadrantField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOQuadrantField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOTraverseFromPointID {
            get {
                return this.cOGOTraverseFromPointIDField;
            }
            set {
                this.cOGOTraverseFromPointIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOIntersectionMethod {
            get {
                return this.cOGOIntersectionMethodField;
            }
            set {
                this.cOGOIntersectionMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOPoint1ID {
            get {
                return this.cOGOPoint1IDField;
            }
            set {
                this.cOGOPoint1IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOPoint2ID {
            get {
                return this.cOGOPoint2IDField;
            }
            set {
                this.cOGOPoint2IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOPoint3ID {
            get {
                return this.cOGOPoint3IDField;
            }
            set {
                this.cOGOPoint3IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOPoint4ID {
            get {
                return this.cOGOPoint4IDField;
            }
            set {
                this.cOGOPoint4IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGODirectionLine1 {
            get {
                return this.cOGODirectionLine1Field;
            }
            set {
                this.cOGODirectionLine1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGODirectionLine2 {
            get {
                return this.cOGODirectionLine2Field;
            }
            set {
                this.cOGODirectionLine2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOHzDistLine1 {
            get {
                return this.cOGOHzDistLine1Field;
            }
            set {
                this.cOGOHzDistLine1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOHzDistLine2 {
            get {
                return this.cOGOHzDistLine2Field;
            }
            set {
                this.cOGOHzDistLine2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOOffsetLine1 {
            get {
                return this.cOGOOffsetLine1Field;
            }
            set {
                this.cOGOOffsetLine1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOOffsetLine2 {
            get {
                return this.cOGOOffsetLine2Field;
            }
            set {
                this.cOGOOffsetLine2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOQuadrantLine1 {
            get {
                return this.cOGOQuadrantLine1Field;
            }
            set {
                this.cOGOQuadrantLine1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOQuadrantLine2 {
            get {
                return this.cOGOQuadrantLine2Field;
            }
            set {
                this.cOGOQuadrantLine2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGODiffEasting {
            get {
                if ((this.cOGODiffEastingField.HasValue == true)) {
                    return this.cOGODiffEastingField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGODiffEastingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGODiffEastingSpecified {
            get {
                return this.cOGODiffEastingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGODiffEastingField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGODiffNorthing {
            get {
                if ((this.cOGODiffNorthingField.HasValue == true)) {
                    return this.cOGODiffNorthingField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGODiffNorthingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGODiffNorthingSpecified {
            get {
                return this.cOGODiffNorthingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGODiffNorthingField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGODiffHt {
            get {
                if ((this.cOGODiffHtField.HasValue == true)) {
                    return this.cOGODiffHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGODiffHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGODiffHtSpecified {
            get {
                return this.cOGODiffHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGODiffHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOGradeAngular {
            get {
                if ((this.cOGOGradeAngularField.HasValue == true)) {
                    return this.cOGOGradeAngularField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOGradeAngularField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOGradeAngularSpecified {
            get {
                return this.cOGOGradeAngularField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOGradeAngularField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float COGOGradePercent {
            get {
                if ((this.cOGOGradePercentField.HasValue == true)) {
                    return this.cOGOGradePercentField.Value;
                }
                else {
                    return 0F;
                }
            }
            set {
                this.cOGOGradePercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOGradePercentSpecified {
            get {
                return this.cOGOGradePercentField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOGradePercentField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOSlopeDist {
            get {
                if ((this.cOGOSlopeDistField.HasValue == true)) {
                    return this.cOGOSlopeDistField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOSlopeDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOSlopeDistSpecified {
            get {
                return this.cOGOSlopeDistField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOSlopeDistField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOBearing {
            get {
                if ((this.cOGOBearingField.HasValue == true)) {
                    return this.cOGOBearingField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOBearingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOBearingSpecified {
            get {
                return this.cOGOBearingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOBearingField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOGrade {
            get {
                if ((this.cOGOGradeField.HasValue == true)) {
                    return this.cOGOGradeField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOGradeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOGradeSpecified {
            get {
                return this.cOGOGradeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOGradeField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcLength {
            get {
                if ((this.cOGOArcLengthField.HasValue == true)) {
                    return this.cOGOArcLengthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArcLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcLengthSpecified {
            get {
                return this.cOGOArcLengthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcLengthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcRadius {
            get {
                if ((this.cOGOArcRadiusField.HasValue == true)) {
                    return this.cOGOArcRadiusField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArcRadiusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcRadiusSpecified {
            get {
                return this.cOGOArcRadiusField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcRadiusField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOArcStartPt {
            get {
                return this.cOGOArcStartPtField;
            }
            set {
                this.cOGOArcStartPtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcStartPtEast {
            get {
                if ((this.cOGOArcStartPtEastField.HasValue == true)) {
                    return this.cOGOArcStartPtEastField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArcStartPtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcStartPtEastSpecified {
            get {
                return this.cOGOArcStartPtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcStartPtEastField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcStartPtNorth {
            get {
                if ((this.cOGOArcStartPtNorthField.HasValue == true)) {
                    return this.cOGOArcStartPtNorthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArcStartPtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcStartPtNorthSpecified {
            get {
                return this.cOGOArcStartPtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcStartPtNorthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcStartPtEllHt {
            get {
                if ((this.cOGOArcStartPtEllHtField.HasValue == true)) {
                    return this.cOGOArcStartPtEllHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArcStartPtEllHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcStartPtEllHtSpecified {
            get {
                return this.cOGOArcStartPtEllHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcStartPtEllHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcStartPtOrthoHt {
            get {
                if ((this.cOGOArcStartPtOrthoHtField.HasValue == true)) {
                    return this.cOGOArcStartPtOrthoHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArcStartPtOrthoHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcStartPtOrthoHtSpecified {
            get {
                return this.cOGOArcStartPtOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcStartPtOrthoHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOArc2ndPtID {
            get {
                return this.cOGOArc2ndPtIDField;
            }
            set {
                this.cOGOArc2ndPtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArc2ndPtEast {
            get {
                if ((this.cOGOArc2ndPtEastField.HasValue == true)) {
                    return this.cOGOArc2ndPtEastField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArc2ndPtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArc2ndPtEastSpecified {
            get {
                return this.cOGOArc2ndPtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArc2ndPtEastField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArc2ndPtNorth {
            get {
                if ((this.cOGOArc2ndPtNorthField.HasValue == true)) {
                    return this.cOGOArc2ndPtNorthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArc2ndPtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArc2ndPtNorthSpecified {
            get {
                return this.cOGOArc2ndPtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArc2ndPtNorthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArc2ndPtEllht {
            get {
                if ((this.cOGOArc2ndPtEllhtField.HasValue == true)) {
                    return this.cOGOArc2ndPtEllhtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArc2ndPtEllhtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArc2ndPtEllhtSpecified {
            get {
                return this.cOGOArc2ndPtEllhtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArc2ndPtEllhtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArc2ndPtOrthoHt {
            get {
                if ((this.cOGOArc2ndPtOrthoHtField.HasValue == true)) {
                    return this.cOGOArc2ndPtOrthoHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArc2ndPtOrthoHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArc2ndPtOrthoHtSpecified {
            get {
                return this.cOGOArc2ndPtOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArc2ndPtOrthoHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOArcEndPtID {
            get {
                return this.cOGOArcEndPtIDField;
            }
            set {
                this.cOGOArcEndPtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcEndPtEast {
            get {
                if ((this.cOGOArcEndPtEastField.HasValue == true)) {
                    return this.cOGOArcEndPtEastField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArcEndPtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcEndPtEastSpecified {
            get {
                return this.cOGOArcEndPtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcEndPtEastField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcEndPtNorth {
            get {
                if ((this.cOGOArcEndPtNorthField.HasValue == true)) {
                    return this.cOGOArcEndPtNorthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArcEndPtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcEndPtNorthSpecified {
            get {
                return this.cOGOArcEndPtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcEndPtNorthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcEndPtEllHt {
            get {
                if ((this.cOGOArcEndPtEllHtField.HasValue == true)) {
                    return this.cOGOArcEndPtEllHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOArcEndPtEllHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcEndPtEllHtSpecified {
            get {
                return this.cOGOArcEndPtEllHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcEndPtEllHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOEndPtOrthoHt {
            get {
                if ((this.cOGOEndPtOrthoHtField.HasValue == true)) {
                    return this.cOGOEndPtOrthoHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOEndPtOrthoHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOEndPtOrthoHtSpecified {
            get {
                return this.cOGOEndPtOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOEndPtOrthoHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOOffsetPtID {
            get {
                return this.cOGOOffsetPtIDField;
            }
            set {
                this.cOGOOffsetPtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffsetPtEast {
            get {
                if ((this.cOGOOffsetPtEastField.HasValue == true)) {
                    return this.cOGOOffsetPtEastField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOOffsetPtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOOffsetPtEastSpecified {
            get {
                return this.cOGOOffsetPtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOOffsetPtEastField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffestPtNorth {
            get {
                if ((this.cOGOOffestPtNorthField.HasValue == true)) {
                    return this.cOGOOffestPtNorthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOOffestPtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOOffestPtNorthSpecified {
            get {
                return this.cOGOOffestPtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOOffestPtNorthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffsetPtEllHt {
            get {
                if ((this.cOGOOffsetPtEllHtField.HasValue == true)) {
                    return this.cOGOOffsetPtEllHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOOffsetPtEllHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOOffsetPtEllHtSpecified {
            get {
                return this.cOGOOffsetPtEllHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOOffsetPtEllHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffsetPtOrthoHt {
            get {
                if ((this.cOGOOffsetPtOrthoHtField.HasValue == true)) {
                    return this.cOGOOffsetPtOrthoHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOOffsetPtOrthoHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOOffsetPtOrthoHtSpecified {
            get {
                return this.cOGOOffsetPtOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOOffsetPtOrthoHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffsetPtBearing {
            get {
                if ((this.cOGOOffsetPtBearingField.HasValue == true)) {
                    return this.cOGOOffsetPtBearingField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOOffsetPtBearingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOOffsetPtBearingSpecified {
            get {
                return this.cOGOOffsetPtBearingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOOffsetPtBearingField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOBasePtID {
            get {
                return this.cOGOBasePtIDField;
            }
            set {
                this.cOGOBasePtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOBasePtEast {
            get {
                if ((this.cOGOBasePtEastField.HasValue == true)) {
                    return this.cOGOBasePtEastField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOBasePtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOBasePtEastSpecified {
            get {
                return this.cOGOBasePtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOBasePtEastField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOBasePtNorth {
            get {
                if ((this.cOGOBasePtNorthField.HasValue == true)) {
                    return this.cOGOBasePtNorthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOBasePtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOBasePtNorthSpecified {
            get {
                return this.cOGOBasePtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOBasePtNorthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOBasePtEllHt {
            get {
                if ((this.cOGOBasePtEllHtField.HasValue == true)) {
                    return this.cOGOBasePtEllHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOBasePtEllHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOBasePtEllHtSpecified {
            get {
                return this.cOGOBasePtEllHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOBasePtEllHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOBasePtOrthHt {
            get {
                if ((this.cOGOBasePtOrthHtField.HasValue == true)) {
                    return this.cOGOBasePtOrthHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOBasePtOrthHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOBasePtOrthHtSpecified {
            get {
                return this.cOGOBasePtOrthHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOBasePtOrthHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOCenterPtID {
            get {
                return this.cOGOCenterPtIDField;
            }
            set {
                this.cOGOCenterPtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOCenterPtEast {
            get {
                if ((this.cOGOCenterPtEastField.HasValue == true)) {
                    return this.cOGOCenterPtEastField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOCenterPtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOCenterPtEastSpecified {
            get {
                return this.cOGOCenterPtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOCenterPtEastField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOCenterPtNorth {
            get {
                if ((this.cOGOCenterPtNorthField.HasValue == true)) {
                    return this.cOGOCenterPtNorthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOCenterPtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOCenterPtNorthSpecified {
            get {
                return this.cOGOCenterPtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOCenterPtNorthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOCenterPtEllHt {
            get {
                if ((this.cOGOCenterPtEllHtField.HasValue == true)) {
                    return this.cOGOCenterPtEllHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOCenterPtEllHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOCenterPtEllHtSpecified {
            get {
                return this.cOGOCenterPtEllHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOCenterPtEllHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOCenterPtOrthoHt {
            get {
                if ((this.cOGOCenterPtOrthoHtField.HasValue == true)) {
                    return this.cOGOCenterPtOrthoHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOCenterPtOrthoHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOCenterPtOrthoHtSpecified {
            get {
                return this.cOGOCenterPtOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOCenterPtOrthoHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGONoPointsCreated {
            get {
                return this.cOGONoPointsCreatedField;
            }
            set {
                this.cOGONoPointsCreatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGONoSegments {
            get {
                return this.cOGONoSegmentsField;
            }
            set {
                this.cOGONoSegmentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOSegmentLength {
            get {
                if ((this.cOGOSegmentLengthField.HasValue == true)) {
                    return this.cOGOSegmentLengthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOSegmentLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOSegmentLengthSpecified {
            get {
                return this.cOGOSegmentLengthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOSegmentLengthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOSegmentationMethod {
            get {
                return this.cOGOSegmentationMethodField;
            }
            set {
                this.cOGOSegmentationMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOPointsSkippedNo {
            get {
                return this.cOGOPointsSkippedNoField;
            }
            set {
                this.cOGOPointsSkippedNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGORotation {
            get {
                if ((this.cOGORotationField.HasValue == true)) {
                    return this.cOGORotationField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGORotationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGORotationSpecified {
            get {
                return this.cOGORotationField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGORotationField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOScale {
            get {
                if ((this.cOGOScaleField.HasValue == true)) {
                    return this.cOGOScaleField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOScaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOScaleSpecified {
            get {
                return this.cOGOScaleField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOScaleField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOEastShift {
            get {
                if ((this.cOGOEastShiftField.HasValue == true)) {
                    return this.cOGOEastShiftField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOEastShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOEastShiftSpecified {
            get {
                return this.cOGOEastShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOEastShiftField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGONorthShift {
            get {
                if ((this.cOGONorthShiftField.HasValue == true)) {
                    return this.cOGONorthShiftField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGONorthShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGONorthShiftSpecified {
            get {
                return this.cOGONorthShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGONorthShiftField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOHtShift {
            get {
                if ((this.cOGOHtShiftField.HasValue == true)) {
                    return this.cOGOHtShiftField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOHtShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOHtShiftSpecified {
            get {
                return this.cOGOHtShiftField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOHtShiftField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOMatchKind {
            get {
                return this.cOGOMatchKindField;
            }
            set {
                this.cOGOMatchKindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOCommonPtPairsNo {
            get {
                return this.cOGOCommonPtPairsNoField;
            }
            set {
                this.cOGOCommonPtPairsNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOResidualEast {
            get {
                if ((this.cOGOResidualEastField.HasValue == true)) {
                    return this.cOGOResidualEastField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOResidualEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOResidualEastSpecified {
            get {
                return this.cOGOResidualEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOResidualEastField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOResidualNorth {
            get {
                if ((this.cOGOResidualNorthField.HasValue == true)) {
                    return this.cOGOResidualNorthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOResidualNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOResidualNorthSpecified {
            get {
                return this.cOGOResidualNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOResidualNorthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOResidualHt {
            get {
                if ((this.cOGOResidualHtField.HasValue == true)) {
                    return this.cOGOResidualHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOResidualHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOResidualHtSpecified {
            get {
                return this.cOGOResidualHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOResidualHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOSourcePtID {
            get {
                return this.cOGOSourcePtIDField;
            }
            set {
                this.cOGOSourcePtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOSourcePtEast {
            get {
                if ((this.cOGOSourcePtEastField.HasValue == true)) {
                    return this.cOGOSourcePtEastField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOSourcePtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOSourcePtEastSpecified {
            get {
                return this.cOGOSourcePtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOSourcePtEastField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOSourcePtNorth {
            get {
                if ((this.cOGOSourcePtNorthField.HasValue == true)) {
                    return this.cOGOSourcePtNorthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOSourcePtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOSourcePtNorthSpecified {
            get {
                return this.cOGOSourcePtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOSourcePtNorthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOSourcePtHt {
            get {
                if ((this.cOGOSourcePtHtField.HasValue == true)) {
                    return this.cOGOSourcePtHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOSourcePtHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOSourcePtHtSpecified {
            get {
                return this.cOGOSourcePtHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOSourcePtHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOTargetPtID {
            get {
                return this.cOGOTargetPtIDField;
            }
            set {
                this.cOGOTargetPtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTargetPtEast {
            get {
                if ((this.cOGOTargetPtEastField.HasValue == true)) {
                    return this.cOGOTargetPtEastField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOTargetPtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTargetPtEastSpecified {
            get {
                return this.cOGOTargetPtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOTargetPtEastField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTargetPtNorth {
            get {
                if ((this.cOGOTargetPtNorthField.HasValue == true)) {
                    return this.cOGOTargetPtNorthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOTargetPtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTargetPtNorthSpecified {
            get {
                return this.cOGOTargetPtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOTargetPtNorthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOTargetPtHeight {
            get {
                if ((this.cOGOTargetPtHeightField.HasValue == true)) {
                    return this.cOGOTargetPtHeightField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOTargetPtHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOTargetPtHeightSpecified {
            get {
                return this.cOGOTargetPtHeightField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOTargetPtHeightField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArea {
            get {
                if ((this.cOGOAreaField.HasValue == true)) {
                    return this.cOGOAreaField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOAreaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOAreaSpecified {
            get {
                return this.cOGOAreaField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOAreaField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOAreaID {
            get {
                return this.cOGOAreaIDField;
            }
            set {
                this.cOGOAreaIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOSubArea1Size {
            get {
                if ((this.cOGOSubArea1SizeField.HasValue == true)) {
                    return this.cOGOSubArea1SizeField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOSubArea1SizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOSubArea1SizeSpecified {
            get {
                return this.cOGOSubArea1SizeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOSubArea1SizeField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOSubArea2Size {
            get {
                if ((this.cOGOSubArea2SizeField.HasValue == true)) {
                    return this.cOGOSubArea2SizeField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGOSubArea2SizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOSubArea2SizeSpecified {
            get {
                return this.cOGOSubArea2SizeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOSubArea2SizeField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGODistAlongLine {
            get {
                if ((this.cOGODistAlongLineField.HasValue == true)) {
                    return this.cOGODistAlongLineField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGODistAlongLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGODistAlongLineSpecified {
            get {
                return this.cOGODistAlongLineField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGODistAlongLineField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGODivisionMethod {
            get {
                return this.cOGODivisionMethodField;
            }
            set {
                this.cOGODivisionMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOAreaNoPts {
            get {
                return this.cOGOAreaNoPtsField;
            }
            set {
                this.cOGOAreaNoPtsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGORotationPtEast {
            get {
                if ((this.cOGORotationPtEastField.HasValue == true)) {
                    return this.cOGORotationPtEastField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGORotationPtEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGORotationPtEastSpecified {
            get {
                return this.cOGORotationPtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGORotationPtEastField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGORotationPtNegativeEast {
            get {
                if ((this.cOGORotationPtNegativeEastField.HasValue == true)) {
                    return this.cOGORotationPtNegativeEastField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGORotationPtNegativeEastField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGORotationPtNegativeEastSpecified {
            get {
                return this.cOGORotationPtNegativeEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGORotationPtNegativeEastField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGORotationPtID {
            get {
                return this.cOGORotationPtIDField;
            }
            set {
                this.cOGORotationPtIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGORotationPtEllHt {
            get {
                if ((this.cOGORotationPtEllHtField.HasValue == true)) {
                    return this.cOGORotationPtEllHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGORotationPtEllHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGORotationPtEllHtSpecified {
            get {
                return this.cOGORotationPtEllHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGORotationPtEllHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGORotationPtNorth {
            get {
                if ((this.cOGORotationPtNorthField.HasValue == true)) {
                    return this.cOGORotationPtNorthField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGORotationPtNorthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGORotationPtNorthSpecified {
            get {
                return this.cOGORotationPtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGORotationPtNorthField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGORotationPtOrthoHt {
            get {
                if ((this.cOGORotationPtOrthoHtField.HasValue == true)) {
                    return this.cOGORotationPtOrthoHtField.Value;
                }
                else {
                    return 0D;
                }
            }
            set {
                this.cOGORotationPtOrthoHtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGORotationPtOrthoHtSpecified {
            get {
                return this.cOGORotationPtOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGORotationPtOrthoHtField = null;
                }
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGODirectionMethod {
            get {
                return this.cOGODirectionMethodField;
            }
            set {
                this.cOGODirectionMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOOffsetLineMethod {
            get {
                return this.cOGOOffsetLineMethodField;
            }
            set {
                this.cOGOOffsetLineMethodField = value;
            }
        }
    }
}
