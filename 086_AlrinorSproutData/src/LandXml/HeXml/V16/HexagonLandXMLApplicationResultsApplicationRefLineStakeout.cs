namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationRefLineStakeout : RefLineCommon {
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
        public double RefLineHeightDiff
        {
            get
            {
                return this.refLineHeightDiffField;
            }
            set
            {
                this.refLineHeightDiffField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHeightDiffSpecified
        {
            get
            {
                return this.refLineHeightDiffFieldSpecified;
            }
            set
            {
                this.refLineHeightDiffFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineHeightAbsDiff
        {
            get
            {
                return this.refLineHeightAbsDiffField;
            }
            set
            {
                this.refLineHeightAbsDiffField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineHeightAbsDiffSpecified
        {
            get
            {
                return this.refLineHeightAbsDiffFieldSpecified;
            }
            set
            {
                this.refLineHeightAbsDiffFieldSpecified = value;
            }
        }

        private string stakedLineNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StakedLineName {
            get {
                return this.stakedLineNameField;
            }
            set {
                this.stakedLineNameField = value;
            }
        }

        private string applicationVersionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationVersion {
            get {
                return this.applicationVersionField;
            }
            set {
                this.applicationVersionField = value;
            }
        }

        private string refLineDesignPointNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignPointName {
            get {
                return this.refLineDesignPointNameField;
            }
            set {
                this.refLineDesignPointNameField = value;
            }
        }

        private bool refLineGeodeticDatumSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineGeodeticDatumSpecified {
            get {
                return this.refLineGeodeticDatumSpecifiedField;
            }
            set {
                this.refLineGeodeticDatumSpecifiedField = value;
            }
        }

        private GeodeticDatumKind refLineGeodeticDatumField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind RefLineGeodeticDatum {
            get {
                return this.refLineGeodeticDatumField;
            }
            set {
                this.refLineGeodeticDatumField = value;
            }
        }

        private bool refLineDesignPointPlanKindSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignPointPlanKindSpecified {
            get {
                return this.refLineDesignPointPlanKindSpecifiedField;
            }
            set {
                this.refLineDesignPointPlanKindSpecifiedField = value;
            }
        }

        private HeightKindType refLineDesignPointPlanKindField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType RefLineDesignPointPlanKind {
            get {
                return this.refLineDesignPointPlanKindField;
            }
            set {
                this.refLineDesignPointPlanKindField = value;
            }
        }

        private string refLineMeasPointNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineMeasPointName {
            get {
                return this.refLineMeasPointNameField;
            }
            set {
                this.refLineMeasPointNameField = value;
            }
        }

        private double refLineDesignPointOrthoPlaneField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignPointOrthoPlane {
            get {
                return this.refLineDesignPointOrthoPlaneField;
            }
            set {
                this.refLineDesignPointOrthoPlaneField = value;
            }
        }

        private bool refLineDesignPointOrthoPlaneSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignPointOrthoPlaneSpecified {
            get {
                return this.refLineDesignPointOrthoPlaneSpecifiedField;
            }
            set {
                this.refLineDesignPointOrthoPlaneSpecifiedField = value;
            }
        }

        private double refLineMeasPointOrthoPlaneField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasPointOrthoPlane {
            get {
                return this.refLineMeasPointOrthoPlaneField;
            }
            set {
                this.refLineMeasPointOrthoPlaneField = value;
            }
        }

        private bool refLineDesignDistSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignDistSpecified {
            get {
                return this.refLineDesignDistSpecifiedField;
            }
            set {
                this.refLineDesignDistSpecifiedField = value;
            }
        }

        private double refLineDesignDistField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignDist {
            get {
                return this.refLineDesignDistField;
            }
            set {
                this.refLineDesignDistField = value;
            }
        }

        private bool refLineDesignOffsetHeightSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignOffsetHeightSpecified {
            get {
                return this.refLineDesignOffsetHeightSpecifiedField;
            }
            set {
                this.refLineDesignOffsetHeightSpecifiedField = value;
            }
        }

        private double refLineDesignOffsetHeightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignOffsetHeight {
            get {
                return this.refLineDesignOffsetHeightField;
            }
            set {
                this.refLineDesignOffsetHeightField = value;
            }
        }

        private bool refLineUseDTMHeightSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineUseDTMHeightSpecified {
            get {
                return this.refLineUseDTMHeightSpecifiedField;
            }
            set {
                this.refLineUseDTMHeightSpecifiedField = value;
            }
        }

        private bool refLineUseDTMHeightField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RefLineUseDTMHeight {
            get {
                return this.refLineUseDTMHeightField;
            }
            set {
                this.refLineUseDTMHeightField = value;
            }
        }

        private bool refLineMeasStkSlopeDistSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineMeasStkSlopeDistSpecified {
            get {
                return this.refLineMeasStkSlopeDistSpecifiedField;
            }
            set {
                this.refLineMeasStkSlopeDistSpecifiedField = value;
            }
        }

        private double refLineMeasStkSlopeDistField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineMeasStkSlopeDist {
            get {
                return this.refLineMeasStkSlopeDistField;
            }
            set {
                this.refLineMeasStkSlopeDistField = value;
            }
        }

        private string refLineVertTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineVertType {
            get {
                return this.refLineVertTypeField;
            }
            set {
                this.refLineVertTypeField = value;
            }
        }

        private string staPtIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string staPtID {
            get {
                return this.staPtIDField;
            }
            set {
                this.staPtIDField = value;
            }
        }

        private string refLineDesignPtIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignPtID {
            get {
                return this.refLineDesignPtIDField;
            }
            set {
                this.refLineDesignPtIDField = value;
            }
        }

        private bool refLineHorizontalCRSField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RefLineHorizontalCRS {
            get {
                return this.refLineHorizontalCRSField;
            }
            set {
                this.refLineHorizontalCRSField = value;
            }
        }

        private bool refLineHorizontalCRSCodeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RefLineHorizontalCRSCode {
            get {
                return this.refLineHorizontalCRSCodeField;
            }
            set {
                this.refLineHorizontalCRSCodeField = value;
            }
        }

        private HeightKindType refLineVerticalCRSCodeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HeightKindType RefLineVerticalCRSCode {
            get {
                return this.refLineVerticalCRSCodeField;
            }
            set {
                this.refLineVerticalCRSCodeField = value;
            }
        }

        private bool refLineOrthoHeightDiffSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineOrthoHeightDiffSpecified {
            get {
                return this.refLineOrthoHeightDiffSpecifiedField;
            }
            set {
                this.refLineOrthoHeightDiffSpecifiedField = value;
            }
        }

        private double refLineOrthoHeightDiffField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineOrthoHeightDiff {
            get {
                return this.refLineOrthoHeightDiffField;
            }
            set {
                this.refLineOrthoHeightDiffField = value;
            }
        }

        private bool refLineSquareOffsetSpecifiedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineSquareOffsetSpecified {
            get {
                return this.refLineSquareOffsetSpecifiedField;
            }
            set {
                this.refLineSquareOffsetSpecifiedField = value;
            }
        }

        private double refLineSquareOffsetField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineSquareOffset {
            get {
                return this.refLineSquareOffsetField;
            }
            set {
                this.refLineSquareOffsetField = value;
            }
        }

        private System.DateTime dateField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
    }
}
