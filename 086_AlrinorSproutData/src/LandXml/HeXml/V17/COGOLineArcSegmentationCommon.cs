#pragma warning disable 1591

namespace Alrinor.Sprout.Data.LandXml.HeXml.V17 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class COGOLineArcSegmentationCommon : COGOCommon {
        
        private string cOGOInverseComputedPointRoleField;
        
        private string cOGOSegmentationNumberPointsCreatedField;
        
        private string cOGOSegmentationNumberSegmentsField;
        
        private double cOGOSegmentationLengthField;
        
        private bool cOGOSegmentationLengthFieldSpecified;
        
        private string cOGOSegmentationMethodField;
        
        private string cOGOOffsetPtIDField;
        
        private double cOGOOffsetPtEastField;
        
        private bool cOGOOffsetPtEastFieldSpecified;
        
        private double cOGOOffestPtNorthField;
        
        private bool cOGOOffestPtNorthFieldSpecified;
        
        private double cOGOOffsetPtEllHtField;
        
        private bool cOGOOffsetPtEllHtFieldSpecified;
        
        private double cOGOOffsetPtOrthoHtField;
        
        private bool cOGOOffsetPtOrthoHtFieldSpecified;
        
        private double cOGOOffsetPtBearingField;
        
        private bool cOGOOffsetPtBearingFieldSpecified;
        
        private string cOGOBasePointIDField;
        
        private double cOGOBasePtEastField;
        
        private bool cOGOBasePtEastFieldSpecified;
        
        private double cOGOBasePtNorthField;
        
        private bool cOGOBasePtNorthFieldSpecified;
        
        private double cOGOBasePtEllHtField;
        
        private bool cOGOBasePtEllHtFieldSpecified;
        
        private double cOGOBasePtOrthoHtField;
        
        private bool cOGOBasePtOrthoHtFieldSpecified;
        
        private string cOGOArcStartPtIDField;
        
        private double cOGOArcStartPtEastField;
        
        private bool cOGOArcStartPtEastFieldSpecified;
        
        private double cOGOArcStartPtNorthField;
        
        private bool cOGOArcStartPtNorthFieldSpecified;
        
        private double cOGOArcStartPtEllHtField;
        
        private bool cOGOArcStartPtEllHtFieldSpecified;
        
        private double cOGOArcStartPtOrthoHtField;
        
        private bool cOGOArcStartPtOrthoHtFieldSpecified;
        
        private string cOGOArcCenterPtIDField;
        
        private double cOGOArcCenterPtEastField;
        
        private bool cOGOArcCenterPtEastFieldSpecified;
        
        private double cOGOArcCenterPtNorthField;
        
        private bool cOGOArcCenterPtNorthFieldSpecified;
        
        private double cOGOArcCenterPtEllHtField;
        
        private bool cOGOArcCenterPtEllHtFieldSpecified;
        
        private double cOGOArcCenterPtOrthoHtField;
        
        private bool cOGOArcCenterPtOrthoHtFieldSpecified;
        
        private string cOGOArc2ndPtIDField;
        
        private double cOGOArc2ndPtEastField;
        
        private bool cOGOArc2ndPtEastFieldSpecified;
        
        private double cOGOArc2ndPtNorthField;
        
        private bool cOGOArc2ndPtNorthFieldSpecified;
        
        private double cOGOArc2ndPtEllhtField;
        
        private bool cOGOArc2ndPtEllhtFieldSpecified;
        
        private double cOGOArc2ndPtOrthoHtField;
        
        private bool cOGOArc2ndPtOrthoHtFieldSpecified;
        
        private string cOGOArcEndPtIDField;
        
        private double cOGOArcEndPtEastField;
        
        private bool cOGOArcEndPtEastFieldSpecified;
        
        private double cOGOArcEndPtNorthField;
        
        private bool cOGOArcEndPtNorthFieldSpecified;
        
        private double cOGOArcEndPtEllHtField;
        
        private bool cOGOArcEndPtEllHtFieldSpecified;
        
        private double cOGOArcEndPtOrthoHtField;
        
        private bool cOGOArcEndPtOrthoHtFieldSpecified;
        
        private string cOGOLineEndPointIDField;
        
        private double cOGOLineEndEastField;
        
        private bool cOGOLineEndEastFieldSpecified;
        
        private double cOGOLineEndNorthField;
        
        private bool cOGOLineEndNorthFieldSpecified;
        
        private double cOGOLineEndEllHtField;
        
        private bool cOGOLineEndEllHtFieldSpecified;
        
        private double cOGOLineEndOrthoHtField;
        
        private bool cOGOLineEndOrthoHtFieldSpecified;
        
        private string cOGOLineStartPointIDField;
        
        private double cOGOLineStartEastField;
        
        private bool cOGOLineStartEastFieldSpecified;
        
        private double cOGOLineStartNorthField;
        
        private bool cOGOLineStartNorthFieldSpecified;
        
        private double cOGOLineStartEllHtField;
        
        private bool cOGOLineStartEllHtFieldSpecified;
        
        private double cOGOLineStartOrthoHtField;
        
        private bool cOGOLineStartOrthoHtFieldSpecified;
        
        private double cOGOArcRadiusField;
        
        private bool cOGOArcRadiusFieldSpecified;
        
        private double cOGOArcLengthField;
        
        private bool cOGOArcLengthFieldSpecified;
        
        private double cOGOLineLengthField;
        
        private bool cOGOLineLengthFieldSpecified;
        
        private double cOGOLineAzimuthField;
        
        private bool cOGOLineAzimuthFieldSpecified;
        
        private double cOGOInverseDiffEastingField;
        
        private bool cOGOInverseDiffEastingFieldSpecified;
        
        private double cOGOInverseDiffHtField;
        
        private bool cOGOInverseDiffHtFieldSpecified;
        
        private double cOGOInverseDiffNorthingField;
        
        private bool cOGOInverseDiffNorthingFieldSpecified;
        
        private double cOGOInverseHzDistField;
        
        private bool cOGOInverseHzDistFieldSpecified;
        
        private string cOGOInversePoint1Field;
        
        private string cOGOInverseQuadrantField;
        
        private double cOGOInverseSlopeDistField;
        
        private bool cOGOInverseSlopeDistFieldSpecified;
        
        private double cOGOInverseBearingField;
        
        private bool cOGOInverseBearingFieldSpecified;
        
        private double cOGOInverseGradeField;
        
        private bool cOGOInverseGradeFieldSpecified;
        
        private double cOGOLineDistFromStartField;
        
        private bool cOGOLineDistFromStartFieldSpecified;
        
        private double cOGOArcDistFromStartField;
        
        private bool cOGOArcDistFromStartFieldSpecified;
        
        private double cOGOLineArcOffsetField;
        
        private bool cOGOLineArcOffsetFieldSpecified;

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
                return this.cOGOSegmentationLengthField;
            }
            set {
                this.cOGOSegmentationLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOSegmentationLengthSpecified {
            get {
                return this.cOGOSegmentationLengthFieldSpecified;
            }
            set {
                this.cOGOSegmentationLengthFieldSpecified = value;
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
                return this.cOGOOffsetPtEastField;
            }
            set {
                this.cOGOOffsetPtEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOOffsetPtEastSpecified {
            get {
                return this.cOGOOffsetPtEastFieldSpecified;
            }
            set {
                this.cOGOOffsetPtEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffestPtNorth {
            get {
                return this.cOGOOffestPtNorthField;
            }
            set {
                this.cOGOOffestPtNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOOffestPtNorthSpecified {
            get {
                return this.cOGOOffestPtNorthFieldSpecified;
            }
            set {
                this.cOGOOffestPtNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffsetPtEllHt {
            get {
                return this.cOGOOffsetPtEllHtField;
            }
            set {
                this.cOGOOffsetPtEllHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOOffsetPtEllHtSpecified {
            get {
                return this.cOGOOffsetPtEllHtFieldSpecified;
            }
            set {
                this.cOGOOffsetPtEllHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffsetPtOrthoHt {
            get {
                return this.cOGOOffsetPtOrthoHtField;
            }
            set {
                this.cOGOOffsetPtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOOffsetPtOrthoHtSpecified {
            get {
                return this.cOGOOffsetPtOrthoHtFieldSpecified;
            }
            set {
                this.cOGOOffsetPtOrthoHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOOffsetPtBearing {
            get {
                return this.cOGOOffsetPtBearingField;
            }
            set {
                this.cOGOOffsetPtBearingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOOffsetPtBearingSpecified {
            get {
                return this.cOGOOffsetPtBearingFieldSpecified;
            }
            set {
                this.cOGOOffsetPtBearingFieldSpecified = value;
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
                return this.cOGOBasePtEastField;
            }
            set {
                this.cOGOBasePtEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOBasePtEastSpecified {
            get {
                return this.cOGOBasePtEastFieldSpecified;
            }
            set {
                this.cOGOBasePtEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOBasePtNorth {
            get {
                return this.cOGOBasePtNorthField;
            }
            set {
                this.cOGOBasePtNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOBasePtNorthSpecified {
            get {
                return this.cOGOBasePtNorthFieldSpecified;
            }
            set {
                this.cOGOBasePtNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOBasePtEllHt {
            get {
                return this.cOGOBasePtEllHtField;
            }
            set {
                this.cOGOBasePtEllHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOBasePtEllHtSpecified {
            get {
                return this.cOGOBasePtEllHtFieldSpecified;
            }
            set {
                this.cOGOBasePtEllHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOBasePtOrthoHt {
            get {
                return this.cOGOBasePtOrthoHtField;
            }
            set {
                this.cOGOBasePtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOBasePtOrthoHtSpecified {
            get {
                return this.cOGOBasePtOrthoHtFieldSpecified;
            }
            set {
                this.cOGOBasePtOrthoHtFieldSpecified = value;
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
                return this.cOGOArcStartPtEastField;
            }
            set {
                this.cOGOArcStartPtEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcStartPtEastSpecified {
            get {
                return this.cOGOArcStartPtEastFieldSpecified;
            }
            set {
                this.cOGOArcStartPtEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcStartPtNorth {
            get {
                return this.cOGOArcStartPtNorthField;
            }
            set {
                this.cOGOArcStartPtNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcStartPtNorthSpecified {
            get {
                return this.cOGOArcStartPtNorthFieldSpecified;
            }
            set {
                this.cOGOArcStartPtNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcStartPtEllHt {
            get {
                return this.cOGOArcStartPtEllHtField;
            }
            set {
                this.cOGOArcStartPtEllHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcStartPtEllHtSpecified {
            get {
                return this.cOGOArcStartPtEllHtFieldSpecified;
            }
            set {
                this.cOGOArcStartPtEllHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcStartPtOrthoHt {
            get {
                return this.cOGOArcStartPtOrthoHtField;
            }
            set {
                this.cOGOArcStartPtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcStartPtOrthoHtSpecified {
            get {
                return this.cOGOArcStartPtOrthoHtFieldSpecified;
            }
            set {
                this.cOGOArcStartPtOrthoHtFieldSpecified = value;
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
                return this.cOGOArcCenterPtEastField;
            }
            set {
                this.cOGOArcCenterPtEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcCenterPtEastSpecified {
            get {
                return this.cOGOArcCenterPtEastFieldSpecified;
            }
            set {
                this.cOGOArcCenterPtEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcCenterPtNorth {
            get {
                return this.cOGOArcCenterPtNorthField;
            }
            set {
                this.cOGOArcCenterPtNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcCenterPtNorthSpecified {
            get {
                return this.cOGOArcCenterPtNorthFieldSpecified;
            }
            set {
                this.cOGOArcCenterPtNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcCenterPtEllHt {
            get {
                return this.cOGOArcCenterPtEllHtField;
            }
            set {
                this.cOGOArcCenterPtEllHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcCenterPtEllHtSpecified {
            get {
                return this.cOGOArcCenterPtEllHtFieldSpecified;
            }
            set {
                this.cOGOArcCenterPtEllHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcCenterPtOrthoHt {
            get {
                return this.cOGOArcCenterPtOrthoHtField;
            }
            set {
                this.cOGOArcCenterPtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcCenterPtOrthoHtSpecified {
            get {
                return this.cOGOArcCenterPtOrthoHtFieldSpecified;
            }
            set {
                this.cOGOArcCenterPtOrthoHtFieldSpecified = value;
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
                return this.cOGOArc2ndPtEastField;
            }
            set {
                this.cOGOArc2ndPtEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArc2ndPtEastSpecified {
            get {
                return this.cOGOArc2ndPtEastFieldSpecified;
            }
            set {
                this.cOGOArc2ndPtEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArc2ndPtNorth {
            get {
                return this.cOGOArc2ndPtNorthField;
            }
            set {
                this.cOGOArc2ndPtNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArc2ndPtNorthSpecified {
            get {
                return this.cOGOArc2ndPtNorthFieldSpecified;
            }
            set {
                this.cOGOArc2ndPtNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArc2ndPtEllht {
            get {
                return this.cOGOArc2ndPtEllhtField;
            }
            set {
                this.cOGOArc2ndPtEllhtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArc2ndPtEllhtSpecified {
            get {
                return this.cOGOArc2ndPtEllhtFieldSpecified;
            }
            set {
                this.cOGOArc2ndPtEllhtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArc2ndPtOrthoHt {
            get {
                return this.cOGOArc2ndPtOrthoHtField;
            }
            set {
                this.cOGOArc2ndPtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArc2ndPtOrthoHtSpecified {
            get {
                return this.cOGOArc2ndPtOrthoHtFieldSpecified;
            }
            set {
                this.cOGOArc2ndPtOrthoHtFieldSpecified = value;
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
                return this.cOGOArcEndPtEastField;
            }
            set {
                this.cOGOArcEndPtEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcEndPtEastSpecified {
            get {
                return this.cOGOArcEndPtEastFieldSpecified;
            }
            set {
                this.cOGOArcEndPtEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcEndPtNorth {
            get {
                return this.cOGOArcEndPtNorthField;
            }
            set {
                this.cOGOArcEndPtNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcEndPtNorthSpecified {
            get {
                return this.cOGOArcEndPtNorthFieldSpecified;
            }
            set {
                this.cOGOArcEndPtNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcEndPtEllHt {
            get {
                return this.cOGOArcEndPtEllHtField;
            }
            set {
                this.cOGOArcEndPtEllHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcEndPtEllHtSpecified {
            get {
                return this.cOGOArcEndPtEllHtFieldSpecified;
            }
            set {
                this.cOGOArcEndPtEllHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcEndPtOrthoHt {
            get {
                return this.cOGOArcEndPtOrthoHtField;
            }
            set {
                this.cOGOArcEndPtOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcEndPtOrthoHtSpecified {
            get {
                return this.cOGOArcEndPtOrthoHtFieldSpecified;
            }
            set {
                this.cOGOArcEndPtOrthoHtFieldSpecified = value;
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
                return this.cOGOLineEndEastField;
            }
            set {
                this.cOGOLineEndEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineEndEastSpecified {
            get {
                return this.cOGOLineEndEastFieldSpecified;
            }
            set {
                this.cOGOLineEndEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineEndNorth {
            get {
                return this.cOGOLineEndNorthField;
            }
            set {
                this.cOGOLineEndNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineEndNorthSpecified {
            get {
                return this.cOGOLineEndNorthFieldSpecified;
            }
            set {
                this.cOGOLineEndNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineEndEllHt {
            get {
                return this.cOGOLineEndEllHtField;
            }
            set {
                this.cOGOLineEndEllHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineEndEllHtSpecified {
            get {
                return this.cOGOLineEndEllHtFieldSpecified;
            }
            set {
                this.cOGOLineEndEllHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineEndOrthoHt {
            get {
                return this.cOGOLineEndOrthoHtField;
            }
            set {
                this.cOGOLineEndOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineEndOrthoHtSpecified {
            get {
                return this.cOGOLineEndOrthoHtFieldSpecified;
            }
            set {
                this.cOGOLineEndOrthoHtFieldSpecified = value;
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
                return this.cOGOLineStartEastField;
            }
            set {
                this.cOGOLineStartEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineStartEastSpecified {
            get {
                return this.cOGOLineStartEastFieldSpecified;
            }
            set {
                this.cOGOLineStartEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineStartNorth {
            get {
                return this.cOGOLineStartNorthField;
            }
            set {
                this.cOGOLineStartNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineStartNorthSpecified {
            get {
                return this.cOGOLineStartNorthFieldSpecified;
            }
            set {
                this.cOGOLineStartNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineStartEllHt {
            get {
                return this.cOGOLineStartEllHtField;
            }
            set {
                this.cOGOLineStartEllHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineStartEllHtSpecified {
            get {
                return this.cOGOLineStartEllHtFieldSpecified;
            }
            set {
                this.cOGOLineStartEllHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineStartOrthoHt {
            get {
                return this.cOGOLineStartOrthoHtField;
            }
            set {
                this.cOGOLineStartOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineStartOrthoHtSpecified {
            get {
                return this.cOGOLineStartOrthoHtFieldSpecified;
            }
            set {
                this.cOGOLineStartOrthoHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcRadius {
            get {
                return this.cOGOArcRadiusField;
            }
            set {
                this.cOGOArcRadiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcRadiusSpecified {
            get {
                return this.cOGOArcRadiusFieldSpecified;
            }
            set {
                this.cOGOArcRadiusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcLength {
            get {
                return this.cOGOArcLengthField;
            }
            set {
                this.cOGOArcLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcLengthSpecified {
            get {
                return this.cOGOArcLengthFieldSpecified;
            }
            set {
                this.cOGOArcLengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineLength {
            get {
                return this.cOGOLineLengthField;
            }
            set {
                this.cOGOLineLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineLengthSpecified {
            get {
                return this.cOGOLineLengthFieldSpecified;
            }
            set {
                this.cOGOLineLengthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineAzimuth {
            get {
                return this.cOGOLineAzimuthField;
            }
            set {
                this.cOGOLineAzimuthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineAzimuthSpecified {
            get {
                return this.cOGOLineAzimuthFieldSpecified;
            }
            set {
                this.cOGOLineAzimuthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseDiffEasting {
            get {
                return this.cOGOInverseDiffEastingField;
            }
            set {
                this.cOGOInverseDiffEastingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseDiffEastingSpecified {
            get {
                return this.cOGOInverseDiffEastingFieldSpecified;
            }
            set {
                this.cOGOInverseDiffEastingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseDiffHt {
            get {
                return this.cOGOInverseDiffHtField;
            }
            set {
                this.cOGOInverseDiffHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseDiffHtSpecified {
            get {
                return this.cOGOInverseDiffHtFieldSpecified;
            }
            set {
                this.cOGOInverseDiffHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseDiffNorthing {
            get {
                return this.cOGOInverseDiffNorthingField;
            }
            set {
                this.cOGOInverseDiffNorthingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseDiffNorthingSpecified {
            get {
                return this.cOGOInverseDiffNorthingFieldSpecified;
            }
            set {
                this.cOGOInverseDiffNorthingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseHzDist {
            get {
                return this.cOGOInverseHzDistField;
            }
            set {
                this.cOGOInverseHzDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseHzDistSpecified {
            get {
                return this.cOGOInverseHzDistFieldSpecified;
            }
            set {
                this.cOGOInverseHzDistFieldSpecified = value;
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
                return this.cOGOInverseSlopeDistField;
            }
            set {
                this.cOGOInverseSlopeDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseSlopeDistSpecified {
            get {
                return this.cOGOInverseSlopeDistFieldSpecified;
            }
            set {
                this.cOGOInverseSlopeDistFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseBearing {
            get {
                return this.cOGOInverseBearingField;
            }
            set {
                this.cOGOInverseBearingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseBearingSpecified {
            get {
                return this.cOGOInverseBearingFieldSpecified;
            }
            set {
                this.cOGOInverseBearingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOInverseGrade {
            get {
                return this.cOGOInverseGradeField;
            }
            set {
                this.cOGOInverseGradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOInverseGradeSpecified {
            get {
                return this.cOGOInverseGradeFieldSpecified;
            }
            set {
                this.cOGOInverseGradeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineDistFromStart {
            get {
                return this.cOGOLineDistFromStartField;
            }
            set {
                this.cOGOLineDistFromStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineDistFromStartSpecified {
            get {
                return this.cOGOLineDistFromStartFieldSpecified;
            }
            set {
                this.cOGOLineDistFromStartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOArcDistFromStart {
            get {
                return this.cOGOArcDistFromStartField;
            }
            set {
                this.cOGOArcDistFromStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOArcDistFromStartSpecified {
            get {
                return this.cOGOArcDistFromStartFieldSpecified;
            }
            set {
                this.cOGOArcDistFromStartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double COGOLineArcOffset {
            get {
                return this.cOGOLineArcOffsetField;
            }
            set {
                this.cOGOLineArcOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COGOLineArcOffsetSpecified {
            get {
                return this.cOGOLineArcOffsetFieldSpecified;
            }
            set {
                this.cOGOLineArcOffsetFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
