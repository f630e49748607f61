namespace Alrinor.Sprout.Data.LandXml.HeXml.V19 {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HexagonLandXMLApplicationResultsApplicationRefLineStakeout : RefLineCommon {
        
        private string refLineStakePointIDField;
        
        private double refLineDesignDistStartField;
        
        private bool refLineDesignDistStartFieldSpecified;
        
        private double refLineDesignDistEndField;
        
        private bool refLineDesignDistEndFieldSpecified;
        
        private double refLineDesignHtOffsetField;
        
        private bool refLineDesignHtOffsetFieldSpecified;
        
        private double refLineDesignOffsetField;
        
        private bool refLineDesignOffsetFieldSpecified;
        
        private string refLineDesignPointIDField;
        
        private double refLineDesignPointEastField;
        
        private bool refLineDesignPointEastFieldSpecified;
        
        private double refLineDesignPointNorthField;
        
        private bool refLineDesignPointNorthFieldSpecified;
        
        private double refLineDesignPointOrthoHtField;
        
        private bool refLineDesignPointOrthoHtFieldSpecified;
        
        private double refLineVertShiftField;
        
        private bool refLineVertShiftFieldSpecified;
        
        private bool refLineDTMField;
        
        private bool refLineDTMFieldSpecified;
        
        private string refLinePOIField;
        
        private string refLineVertPOIField;
        
        private double refLine1DDiffField;

        private bool refLine1DDiffFieldSpecified;
        
        private double refLine2DDiffField;
        
        private bool refLine2DDiffFieldSpecified;
        
        private double refLine3DDiffField;
        
        private bool refLine3DDiffFieldSpecified;
        
        private double refLineEastingDiffField;
        
        private bool refLineEastingDiffFieldSpecified;
        
        private double refLineNorthingDiffField;
        
        private bool refLineNorthingDiffFieldSpecified;
        
        private double refLineHeightDiffField;
        
        private bool refLineHeightDiffFieldSpecified;
        
        private double refLineHeightAbsDiffField;
        
        private bool refLineHeightAbsDiffFieldSpecified;
        
        private double refLineInOutDiffField;
        
        private bool refLineInOutDiffFieldSpecified;
        
        private double refLineLeftRightDiffField;
        
        private bool refLineLeftRightDiffFieldSpecified;
        
        private double refLineStakedChainageField;
        
        private bool refLineStakedChainageFieldSpecified;
        
        private double refLineSlopeCutFillField;
        
        private bool refLineSlopeCutFillFieldSpecified;
        
        private double refLineSlopeDeltaHtField;
        
        private bool refLineSlopeDeltaHtFieldSpecified;
        
        private double refLineDeltaPerpDistField;
        
        private bool refLineDeltaPerpDistFieldSpecified;
        
        private double refLineDeltaSpatDistField;
        
        private bool refLineDeltaSpatDistFieldSpecified;
        
        private double refLineDeltaHtStartField;
        
        private bool refLineDeltaHtStartFieldSpecified;
        
        private double refLineDeltaPerpHtLineField;

        private bool refLineDeltaPerpHtLineFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineStakePointID {
            get {
                return this.refLineStakePointIDField;
            }
            set {
                this.refLineStakePointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignDistStart {
            get {
                return this.refLineDesignDistStartField;
            }
            set {
                this.refLineDesignDistStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignDistStartSpecified {
            get {
                return this.refLineDesignDistStartFieldSpecified;
            }
            set {
                this.refLineDesignDistStartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignDistEnd {
            get {
                return this.refLineDesignDistEndField;
            }
            set {
                this.refLineDesignDistEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignDistEndSpecified {
            get {
                return this.refLineDesignDistEndFieldSpecified;
            }
            set {
                this.refLineDesignDistEndFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignHtOffset {
            get {
                return this.refLineDesignHtOffsetField;
            }
            set {
                this.refLineDesignHtOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignHtOffsetSpecified {
            get {
                return this.refLineDesignHtOffsetFieldSpecified;
            }
            set {
                this.refLineDesignHtOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignOffset {
            get {
                return this.refLineDesignOffsetField;
            }
            set {
                this.refLineDesignOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignOffsetSpecified {
            get {
                return this.refLineDesignOffsetFieldSpecified;
            }
            set {
                this.refLineDesignOffsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignPointID {
            get {
                return this.refLineDesignPointIDField;
            }
            set {
                this.refLineDesignPointIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointEast {
            get {
                return this.refLineDesignPointEastField;
            }
            set {
                this.refLineDesignPointEastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignPointEastSpecified {
            get {
                return this.refLineDesignPointEastFieldSpecified;
            }
            set {
                this.refLineDesignPointEastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointNorth {
            get {
                return this.refLineDesignPointNorthField;
            }
            set {
                this.refLineDesignPointNorthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignPointNorthSpecified {
            get {
                return this.refLineDesignPointNorthFieldSpecified;
            }
            set {
                this.refLineDesignPointNorthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointOrthoHt {
            get {
                return this.refLineDesignPointOrthoHtField;
            }
            set {
                this.refLineDesignPointOrthoHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignPointOrthoHtSpecified {
            get {
                return this.refLineDesignPointOrthoHtFieldSpecified;
            }
            set {
                this.refLineDesignPointOrthoHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineVertShift {
            get {
                return this.refLineVertShiftField;
            }
            set {
                this.refLineVertShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineVertShiftSpecified {
            get {
                return this.refLineVertShiftFieldSpecified;
            }
            set {
                this.refLineVertShiftFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RefLineDTM {
            get {
                return this.refLineDTMField;
            }
            set {
                this.refLineDTMField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDTMSpecified {
            get {
                return this.refLineDTMFieldSpecified;
            }
            set {
                this.refLineDTMFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLinePOI {
            get {
                return this.refLinePOIField;
            }
            set {
                this.refLinePOIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineVertPOI {
            get {
                return this.refLineVertPOIField;
            }
            set {
                this.refLineVertPOIField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLine1DDiff {
            get {
                return this.refLine1DDiffField;
            }
            set {
                this.refLine1DDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLine1DDiffSpecified {
            get {
                return this.refLine1DDiffFieldSpecified;
            }
            set {
                this.refLine1DDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLine2DDiff {
            get {
                return this.refLine2DDiffField;
            }
            set {
                this.refLine2DDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLine2DDiffSpecified {
            get {
                return this.refLine2DDiffFieldSpecified;
            }
            set {
                this.refLine2DDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLine3DDiff {
            get {
                return this.refLine3DDiffField;
            }
            set {
                this.refLine3DDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLine3DDiffSpecified {
            get {
                return this.refLine3DDiffFieldSpecified;
            }
            set {
                this.refLine3DDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineEastingDiff {
            get {
                return this.refLineEastingDiffField;
            }
            set {
                this.refLineEastingDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineEastingDiffSpecified {
            get {
                return this.refLineEastingDiffFieldSpecified;
            }
            set {
                this.refLineEastingDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineNorthingDiff {
            get {
                return this.refLineNorthingDiffField;
            }
            set {
                this.refLineNorthingDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineNorthingDiffSpecified {
            get {
                return this.refLineNorthingDiffFieldSpecified;
            }
            set {
                this.refLineNorthingDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineHeightDiff {
            get {
                return this.refLineHeightDiffField;
            }
            set {
                this.refLineHeightDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHeightDiffSpecified {
            get {
                return this.refLineHeightDiffFieldSpecified;
            }
            set {
                this.refLineHeightDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineHeightAbsDiff {
            get {
                return this.refLineHeightAbsDiffField;
            }
            set {
                this.refLineHeightAbsDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHeightAbsDiffSpecified {
            get {
                return this.refLineHeightAbsDiffFieldSpecified;
            }
            set {
                this.refLineHeightAbsDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineInOutDiff {
            get {
                return this.refLineInOutDiffField;
            }
            set {
                this.refLineInOutDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineInOutDiffSpecified {
            get {
                return this.refLineInOutDiffFieldSpecified;
            }
            set {
                this.refLineInOutDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineLeftRightDiff {
            get {
                return this.refLineLeftRightDiffField;
            }
            set {
                this.refLineLeftRightDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineLeftRightDiffSpecified {
            get {
                return this.refLineLeftRightDiffFieldSpecified;
            }
            set {
                this.refLineLeftRightDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineStakedChainage {
            get {
                return this.refLineStakedChainageField;
            }
            set {
                this.refLineStakedChainageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineStakedChainageSpecified {
            get {
                return this.refLineStakedChainageFieldSpecified;
            }
            set {
                this.refLineStakedChainageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineSlopeCutFill {
            get {
                return this.refLineSlopeCutFillField;
            }
            set {
                this.refLineSlopeCutFillField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineSlopeCutFillSpecified {
            get {
                return this.refLineSlopeCutFillFieldSpecified;
            }
            set {
                this.refLineSlopeCutFillFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineSlopeDeltaHt {
            get {
                return this.refLineSlopeDeltaHtField;
            }
            set {
                this.refLineSlopeDeltaHtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineSlopeDeltaHtSpecified {
            get {
                return this.refLineSlopeDeltaHtFieldSpecified;
            }
            set {
                this.refLineSlopeDeltaHtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDeltaPerpDist {
            get {
                return this.refLineDeltaPerpDistField;
            }
            set {
                this.refLineDeltaPerpDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDeltaPerpDistSpecified {
            get {
                return this.refLineDeltaPerpDistFieldSpecified;
            }
            set {
                this.refLineDeltaPerpDistFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDeltaSpatDist {
            get {
                return this.refLineDeltaSpatDistField;
            }
            set {
                this.refLineDeltaSpatDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDeltaSpatDistSpecified {
            get {
                return this.refLineDeltaSpatDistFieldSpecified;
            }
            set {
                this.refLineDeltaSpatDistFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDeltaHtStart {
            get {
                return this.refLineDeltaHtStartField;
            }
            set {
                this.refLineDeltaHtStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDeltaHtStartSpecified {
            get {
                return this.refLineDeltaHtStartFieldSpecified;
            }
            set {
                this.refLineDeltaHtStartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDeltaPerpHtLine {
            get {
                return this.refLineDeltaPerpHtLineField;
            }
            set {
                this.refLineDeltaPerpHtLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDeltaPerpHtLineSpecified {
            get {
                return this.refLineDeltaPerpHtLineFieldSpecified;
            }
            set {
                this.refLineDeltaPerpHtLineFieldSpecified = value;
            }
        }
    }
}
