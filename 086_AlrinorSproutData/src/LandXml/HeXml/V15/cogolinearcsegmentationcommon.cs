namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
    public class COGOLineArcSegmentationCommon : COGOCommon {
        
        private string cOGOInverseComputedPointRoleField;

        private string cOGOSegmentationNumberPointsCreatedField;

        private string cOGOSegmentationNumberSegmentsField;

        private double? cOGOSegmentationLengthField;

        private string cOGOSegmentationMethodField;
        
        private string cOGOOffsetPtIDField;
        
        private double? cOGOOffsetPtEastField;
        
        private double? cOGOOffestPtNorthField;
        
        private double? cOGOOffsetPtEllHtField;
        
        private double? cOGOOffsetPtOrthoHtField;
        
        private double? cOGOOffsetPtBearingField;
        
        private string cOGOBasePointIDField;
        
        private double? cOGOBasePtEastField;
        
        private double? cOGOBasePtNorthField;
        
        private double? cOGOBasePtEllHtField;
        
        private double? cOGOBasePtOrthoHtField;
        
        private string cOGOArcStartPtIDField;
        
        private double? cOGOArcStartPtEastField;
        
        private double? cOGOArcStartPtNorthField;
        
        private double? cOGOArcStartPtEllHtField;
        
        private double? cOGOArcStartPtOrthoHtField;
        
        private string cOGOArcCenterPtIDField;
        
        private double? cOGOArcCenterPtEastField;
        
        private double? cOGOArcCenterPtNorthField;
        
        private double? cOGOArcCenterPtEllHtField;
        
        private double? cOGOArcCenterPtOrthoHtField;
        
        private string cOGOArc2ndPtIDField;
        
        private double? cOGOArc2ndPtEastField;
        
        private double? cOGOArc2ndPtNorthField;
        
        private double? cOGOArc2ndPtEllhtField;
        
        private double? cOGOArc2ndPtOrthoHtField;
        
        private string cOGOArcEndPtIDField;
        
        private double? cOGOArcEndPtEastField;
        
        private double? cOGOArcEndPtNorthField;
        
        private double? cOGOArcEndPtEllHtField;
        
        private double? cOGOArcEndPtOrthoHtField;
        
        private string cOGOLineEndPointIDField;
        
        private double? cOGOLineEndEastField;
        
        private double? cOGOLineEndNorthField;
        
        private double? cOGOLineEndEllHtField;
        
        private double? cOGOLineEndOrthoHtField;
        
        private string cOGOLineStartPointIDField;
        
        private double? cOGOLineStartEastField;
        
        private double? cOGOLineStartNorthField;
        
        private double? cOGOLineStartEllHtField;
        
        private double? cOGOLineStartOrthoHtField;
        
        private double? cOGOArcRadiusField;
        
        private double? cOGOArcLengthField;
        
        private double? cOGOLineLengthField;
        
        private double? cOGOLineAzimuthField;
        
        private double? cOGOInverseDiffEastingField;
        
        private double? cOGOInverseDiffHtField;
        
        private double? cOGOInverseDiffNorthingField;
        
        private double? cOGOInverseHzDistField;
        
        private string cOGOInversePoint1Field;
        
        private string cOGOInverseQuadrantField;
        
        private double? cOGOInverseSlopeDistField;
        
        private double? cOGOInverseBearingField;
        
        private double? cOGOInverseGradeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOInverseComputedPointRole {
            get {
                return this.cOGOInverseComputedPointRoleField;
            }
            set {
                this.cOGOInverseComputedPointRoleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOSegmentationNumberPointsCreated {
            get {
                return this.cOGOSegmentationNumberPointsCreatedField;
            }
            set {
                this.cOGOSegmentationNumberPointsCreatedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string COGOSegmentationNumberSegments {
            get {
                return this.cOGOSegmentationNumberSegmentsField;
            }
            set {
                this.cOGOSegmentationNumberSegmentsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOSegmentationLength {
            get {
                if ((this.cOGOSegmentationLengthField.HasValue == true)) {
                    return this.cOGOSegmentationLengthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOSegmentationLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOSegmentationLengthSpecified {
            get {
                return this.cOGOSegmentationLengthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOSegmentationLengthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOSegmentationMethod {
            get {
                return this.cOGOSegmentationMethodField;
            }
            set {
                this.cOGOSegmentationMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOOffsetPtID {
            get {
                return this.cOGOOffsetPtIDField;
            }
            set {
                this.cOGOOffsetPtIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffsetPtEast {
            get {
                if ((this.cOGOOffsetPtEastField.HasValue == true)) {
                    return this.cOGOOffsetPtEastField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOOffsetPtEastField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffestPtNorth {
            get {
                if ((this.cOGOOffestPtNorthField.HasValue == true)) {
                    return this.cOGOOffestPtNorthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOOffestPtNorthField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffsetPtEllHt {
            get {
                if ((this.cOGOOffsetPtEllHtField.HasValue == true)) {
                    return this.cOGOOffsetPtEllHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOOffsetPtEllHtField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffsetPtOrthoHt {
            get {
                if ((this.cOGOOffsetPtOrthoHtField.HasValue == true)) {
                    return this.cOGOOffsetPtOrthoHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOOffsetPtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffsetPtBearing {
            get {
                if ((this.cOGOOffsetPtBearingField.HasValue == true)) {
                    return this.cOGOOffsetPtBearingField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOOffsetPtBearingField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOBasePointID {
            get {
                return this.cOGOBasePointIDField;
            }
            set {
                this.cOGOBasePointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOBasePtEast {
            get {
                if ((this.cOGOBasePtEastField.HasValue == true)) {
                    return this.cOGOBasePtEastField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOBasePtEastField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOBasePtNorth {
            get {
                if ((this.cOGOBasePtNorthField.HasValue == true)) {
                    return this.cOGOBasePtNorthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOBasePtNorthField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOBasePtEllHt {
            get {
                if ((this.cOGOBasePtEllHtField.HasValue == true)) {
                    return this.cOGOBasePtEllHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOBasePtEllHtField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOBasePtOrthoHt {
            get {
                if ((this.cOGOBasePtOrthoHtField.HasValue == true)) {
                    return this.cOGOBasePtOrthoHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOBasePtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOBasePtOrthoHtSpecified {
            get {
                return this.cOGOBasePtOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOBasePtOrthoHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOArcStartPtID {
            get {
                return this.cOGOArcStartPtIDField;
            }
            set {
                this.cOGOArcStartPtIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcStartPtEast {
            get {
                if ((this.cOGOArcStartPtEastField.HasValue == true)) {
                    return this.cOGOArcStartPtEastField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcStartPtEastField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcStartPtNorth {
            get {
                if ((this.cOGOArcStartPtNorthField.HasValue == true)) {
                    return this.cOGOArcStartPtNorthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcStartPtNorthField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcStartPtEllHt {
            get {
                if ((this.cOGOArcStartPtEllHtField.HasValue == true)) {
                    return this.cOGOArcStartPtEllHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcStartPtEllHtField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcStartPtOrthoHt {
            get {
                if ((this.cOGOArcStartPtOrthoHtField.HasValue == true)) {
                    return this.cOGOArcStartPtOrthoHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcStartPtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOArcCenterPtID {
            get {
                return this.cOGOArcCenterPtIDField;
            }
            set {
                this.cOGOArcCenterPtIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcCenterPtEast {
            get {
                if ((this.cOGOArcCenterPtEastField.HasValue == true)) {
                    return this.cOGOArcCenterPtEastField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcCenterPtEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcCenterPtEastSpecified {
            get {
                return this.cOGOArcCenterPtEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcCenterPtEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcCenterPtNorth {
            get {
                if ((this.cOGOArcCenterPtNorthField.HasValue == true)) {
                    return this.cOGOArcCenterPtNorthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcCenterPtNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcCenterPtNorthSpecified {
            get {
                return this.cOGOArcCenterPtNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcCenterPtNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcCenterPtEllHt {
            get {
                if ((this.cOGOArcCenterPtEllHtField.HasValue == true)) {
                    return this.cOGOArcCenterPtEllHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcCenterPtEllHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcCenterPtEllHtSpecified {
            get {
                return this.cOGOArcCenterPtEllHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcCenterPtEllHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcCenterPtOrthoHt {
            get {
                if ((this.cOGOArcCenterPtOrthoHtField.HasValue == true)) {
                    return this.cOGOArcCenterPtOrthoHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcCenterPtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcCenterPtOrthoHtSpecified {
            get {
                return this.cOGOArcCenterPtOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcCenterPtOrthoHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOArc2ndPtID {
            get {
                return this.cOGOArc2ndPtIDField;
            }
            set {
                this.cOGOArc2ndPtIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArc2ndPtEast {
            get {
                if ((this.cOGOArc2ndPtEastField.HasValue == true)) {
                    return this.cOGOArc2ndPtEastField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArc2ndPtEastField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArc2ndPtNorth {
            get {
                if ((this.cOGOArc2ndPtNorthField.HasValue == true)) {
                    return this.cOGOArc2ndPtNorthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArc2ndPtNorthField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArc2ndPtEllht {
            get {
                if ((this.cOGOArc2ndPtEllhtField.HasValue == true)) {
                    return this.cOGOArc2ndPtEllhtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArc2ndPtEllhtField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArc2ndPtOrthoHt {
            get {
                if ((this.cOGOArc2ndPtOrthoHtField.HasValue == true)) {
                    return this.cOGOArc2ndPtOrthoHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArc2ndPtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOArcEndPtID {
            get {
                return this.cOGOArcEndPtIDField;
            }
            set {
                this.cOGOArcEndPtIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcEndPtEast {
            get {
                if ((this.cOGOArcEndPtEastField.HasValue == true)) {
                    return this.cOGOArcEndPtEastField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcEndPtEastField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcEndPtNorth {
            get {
                if ((this.cOGOArcEndPtNorthField.HasValue == true)) {
                    return this.cOGOArcEndPtNorthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcEndPtNorthField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcEndPtEllHt {
            get {
                if ((this.cOGOArcEndPtEllHtField.HasValue == true)) {
                    return this.cOGOArcEndPtEllHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcEndPtEllHtField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcEndPtOrthoHt {
            get {
                if ((this.cOGOArcEndPtOrthoHtField.HasValue == true)) {
                    return this.cOGOArcEndPtOrthoHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcEndPtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcEndPtOrthoHtSpecified {
            get {
                return this.cOGOArcEndPtOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOArcEndPtOrthoHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOLineEndPointID {
            get {
                return this.cOGOLineEndPointIDField;
            }
            set {
                this.cOGOLineEndPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineEndEast {
            get {
                if ((this.cOGOLineEndEastField.HasValue == true)) {
                    return this.cOGOLineEndEastField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOLineEndEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineEndEastSpecified {
            get {
                return this.cOGOLineEndEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOLineEndEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineEndNorth {
            get {
                if ((this.cOGOLineEndNorthField.HasValue == true)) {
                    return this.cOGOLineEndNorthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOLineEndNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineEndNorthSpecified {
            get {
                return this.cOGOLineEndNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOLineEndNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineEndEllHt {
            get {
                if ((this.cOGOLineEndEllHtField.HasValue == true)) {
                    return this.cOGOLineEndEllHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOLineEndEllHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineEndEllHtSpecified {
            get {
                return this.cOGOLineEndEllHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOLineEndEllHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineEndOrthoHt {
            get {
                if ((this.cOGOLineEndOrthoHtField.HasValue == true)) {
                    return this.cOGOLineEndOrthoHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOLineEndOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineEndOrthoHtSpecified {
            get {
                return this.cOGOLineEndOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOLineEndOrthoHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOLineStartPointID {
            get {
                return this.cOGOLineStartPointIDField;
            }
            set {
                this.cOGOLineStartPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineStartEast {
            get {
                if ((this.cOGOLineStartEastField.HasValue == true)) {
                    return this.cOGOLineStartEastField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOLineStartEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineStartEastSpecified {
            get {
                return this.cOGOLineStartEastField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOLineStartEastField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineStartNorth {
            get {
                if ((this.cOGOLineStartNorthField.HasValue == true)) {
                    return this.cOGOLineStartNorthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOLineStartNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineStartNorthSpecified {
            get {
                return this.cOGOLineStartNorthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOLineStartNorthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineStartEllHt {
            get {
                if ((this.cOGOLineStartEllHtField.HasValue == true)) {
                    return this.cOGOLineStartEllHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOLineStartEllHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineStartEllHtSpecified {
            get {
                return this.cOGOLineStartEllHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOLineStartEllHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineStartOrthoHt {
            get {
                if ((this.cOGOLineStartOrthoHtField.HasValue == true)) {
                    return this.cOGOLineStartOrthoHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOLineStartOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineStartOrthoHtSpecified {
            get {
                return this.cOGOLineStartOrthoHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOLineStartOrthoHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcRadius {
            get {
                if ((this.cOGOArcRadiusField.HasValue == true)) {
                    return this.cOGOArcRadiusField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcRadiusField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcLength {
            get {
                if ((this.cOGOArcLengthField.HasValue == true)) {
                    return this.cOGOArcLengthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOArcLengthField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineLength {
            get {
                if ((this.cOGOLineLengthField.HasValue == true)) {
                    return this.cOGOLineLengthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOLineLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineLengthSpecified {
            get {
                return this.cOGOLineLengthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOLineLengthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineAzimuth {
            get {
                if ((this.cOGOLineAzimuthField.HasValue == true)) {
                    return this.cOGOLineAzimuthField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOLineAzimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineAzimuthSpecified {
            get {
                return this.cOGOLineAzimuthField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOLineAzimuthField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseDiffEasting {
            get {
                if ((this.cOGOInverseDiffEastingField.HasValue == true)) {
                    return this.cOGOInverseDiffEastingField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOInverseDiffEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseDiffEastingSpecified {
            get {
                return this.cOGOInverseDiffEastingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOInverseDiffEastingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseDiffHt {
            get {
                if ((this.cOGOInverseDiffHtField.HasValue == true)) {
                    return this.cOGOInverseDiffHtField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOInverseDiffHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseDiffHtSpecified {
            get {
                return this.cOGOInverseDiffHtField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOInverseDiffHtField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseDiffNorthing {
            get {
                if ((this.cOGOInverseDiffNorthingField.HasValue == true)) {
                    return this.cOGOInverseDiffNorthingField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOInverseDiffNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseDiffNorthingSpecified {
            get {
                return this.cOGOInverseDiffNorthingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOInverseDiffNorthingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseHzDist {
            get {
                if ((this.cOGOInverseHzDistField.HasValue == true)) {
                    return this.cOGOInverseHzDistField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOInverseHzDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseHzDistSpecified {
            get {
                return this.cOGOInverseHzDistField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOInverseHzDistField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOInversePoint1 {
            get {
                return this.cOGOInversePoint1Field;
            }
            set {
                this.cOGOInversePoint1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COGOInverseQuadrant {
            get {
                return this.cOGOInverseQuadrantField;
            }
            set {
                this.cOGOInverseQuadrantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseSlopeDist {
            get {
                if ((this.cOGOInverseSlopeDistField.HasValue == true)) {
                    return this.cOGOInverseSlopeDistField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOInverseSlopeDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseSlopeDistSpecified {
            get {
                return this.cOGOInverseSlopeDistField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOInverseSlopeDistField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseBearing {
            get {
                if ((this.cOGOInverseBearingField.HasValue == true)) {
                    return this.cOGOInverseBearingField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOInverseBearingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseBearingSpecified {
            get {
                return this.cOGOInverseBearingField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOInverseBearingField = null;
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseGrade {
            get {
                if ((this.cOGOInverseGradeField.HasValue == true)) {
                    return this.cOGOInverseGradeField.Value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.cOGOInverseGradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseGradeSpecified {
            get {
                return this.cOGOInverseGradeField.HasValue;
            }
            set {
                if ((value == false)) {
                    this.cOGOInverseGradeField = null;
                }
            }
        }
    }
}
