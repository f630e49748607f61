using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    [GeneratedCode("System.Xml", "4.6.1590.0")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.8")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.8", IsNullable = false)]
    public class HexagonLandXMLApplicationResultsApplicationRefLineStakeout : RefLineCommon
    {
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

        [XmlAttribute]
        public string RefLineStakePointID
        {
            get
            {
                return this.refLineStakePointIDField;
            }
            set
            {
                this.refLineStakePointIDField = value;
            }
        }

        [XmlAttribute]
        public double RefLineDesignDistStart
        {
            get
            {
                return this.refLineDesignDistStartField;
            }
            set
            {
                this.refLineDesignDistStartField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineDesignDistStartSpecified
        {
            get
            {
                return this.refLineDesignDistStartFieldSpecified;
            }
            set
            {
                this.refLineDesignDistStartFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineDesignDistEnd
        {
            get
            {
                return this.refLineDesignDistEndField;
            }
            set
            {
                this.refLineDesignDistEndField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineDesignDistEndSpecified
        {
            get
            {
                return this.refLineDesignDistEndFieldSpecified;
            }
            set
            {
                this.refLineDesignDistEndFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineDesignHtOffset
        {
            get
            {
                return this.refLineDesignHtOffsetField;
            }
            set
            {
                this.refLineDesignHtOffsetField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineDesignHtOffsetSpecified
        {
            get
            {
                return this.refLineDesignHtOffsetFieldSpecified;
            }
            set
            {
                this.refLineDesignHtOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineDesignOffset
        {
            get
            {
                return this.refLineDesignOffsetField;
            }
            set
            {
                this.refLineDesignOffsetField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineDesignOffsetSpecified
        {
            get
            {
                return this.refLineDesignOffsetFieldSpecified;
            }
            set
            {
                this.refLineDesignOffsetFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string RefLineDesignPointID
        {
            get
            {
                return this.refLineDesignPointIDField;
            }
            set
            {
                this.refLineDesignPointIDField = value;
            }
        }

        [XmlAttribute]
        public double RefLineDesignPointEast
        {
            get
            {
                return this.refLineDesignPointEastField;
            }
            set
            {
                this.refLineDesignPointEastField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineDesignPointEastSpecified
        {
            get
            {
                return this.refLineDesignPointEastFieldSpecified;
            }
            set
            {
                this.refLineDesignPointEastFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineDesignPointNorth
        {
            get
            {
                return this.refLineDesignPointNorthField;
            }
            set
            {
                this.refLineDesignPointNorthField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineDesignPointNorthSpecified
        {
            get
            {
                return this.refLineDesignPointNorthFieldSpecified;
            }
            set
            {
                this.refLineDesignPointNorthFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineDesignPointOrthoHt
        {
            get
            {
                return this.refLineDesignPointOrthoHtField;
            }
            set
            {
                this.refLineDesignPointOrthoHtField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineDesignPointOrthoHtSpecified
        {
            get
            {
                return this.refLineDesignPointOrthoHtFieldSpecified;
            }
            set
            {
                this.refLineDesignPointOrthoHtFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineVertShift
        {
            get
            {
                return this.refLineVertShiftField;
            }
            set
            {
                this.refLineVertShiftField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineVertShiftSpecified
        {
            get
            {
                return this.refLineVertShiftFieldSpecified;
            }
            set
            {
                this.refLineVertShiftFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public bool RefLineDTM
        {
            get
            {
                return this.refLineDTMField;
            }
            set
            {
                this.refLineDTMField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineDTMSpecified
        {
            get
            {
                return this.refLineDTMFieldSpecified;
            }
            set
            {
                this.refLineDTMFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public string RefLinePOI
        {
            get
            {
                return this.refLinePOIField;
            }
            set
            {
                this.refLinePOIField = value;
            }
        }

        [XmlAttribute]
        public string RefLineVertPOI
        {
            get
            {
                return this.refLineVertPOIField;
            }
            set
            {
                this.refLineVertPOIField = value;
            }
        }

        [XmlAttribute]
        public double RefLine1DDiff
        {
            get
            {
                return this.refLine1DDiffField;
            }
            set
            {
                this.refLine1DDiffField = value;
            }
        }

        [XmlIgnore]
        public bool RefLine1DDiffSpecified
        {
            get
            {
                return this.refLine1DDiffFieldSpecified;
            }
            set
            {
                this.refLine1DDiffFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLine2DDiff
        {
            get
            {
                return this.refLine2DDiffField;
            }
            set
            {
                this.refLine2DDiffField = value;
            }
        }

        [XmlIgnore]
        public bool RefLine2DDiffSpecified
        {
            get
            {
                return this.refLine2DDiffFieldSpecified;
            }
            set
            {
                this.refLine2DDiffFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLine3DDiff
        {
            get
            {
                return this.refLine3DDiffField;
            }
            set
            {
                this.refLine3DDiffField = value;
            }
        }

        [XmlIgnore]
        public bool RefLine3DDiffSpecified
        {
            get
            {
                return this.refLine3DDiffFieldSpecified;
            }
            set
            {
                this.refLine3DDiffFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineEastingDiff
        {
            get
            {
                return this.refLineEastingDiffField;
            }
            set
            {
                this.refLineEastingDiffField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineEastingDiffSpecified
        {
            get
            {
                return this.refLineEastingDiffFieldSpecified;
            }
            set
            {
                this.refLineEastingDiffFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineNorthingDiff
        {
            get
            {
                return this.refLineNorthingDiffField;
            }
            set
            {
                this.refLineNorthingDiffField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineNorthingDiffSpecified
        {
            get
            {
                return this.refLineNorthingDiffFieldSpecified;
            }
            set
            {
                this.refLineNorthingDiffFieldSpecified = value;
            }
        }

        [XmlAttribute]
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

        [XmlIgnore]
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

        [XmlAttribute]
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

        [XmlIgnore]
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

        [XmlAttribute]
        public double RefLineInOutDiff
        {
            get
            {
                return this.refLineInOutDiffField;
            }
            set
            {
                this.refLineInOutDiffField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineInOutDiffSpecified
        {
            get
            {
                return this.refLineInOutDiffFieldSpecified;
            }
            set
            {
                this.refLineInOutDiffFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineLeftRightDiff
        {
            get
            {
                return this.refLineLeftRightDiffField;
            }
            set
            {
                this.refLineLeftRightDiffField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineLeftRightDiffSpecified
        {
            get
            {
                return this.refLineLeftRightDiffFieldSpecified;
            }
            set
            {
                this.refLineLeftRightDiffFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineStakedChainage
        {
            get
            {
                return this.refLineStakedChainageField;
            }
            set
            {
                this.refLineStakedChainageField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineStakedChainageSpecified
        {
            get
            {
                return this.refLineStakedChainageFieldSpecified;
            }
            set
            {
                this.refLineStakedChainageFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineSlopeCutFill
        {
            get
            {
                return this.refLineSlopeCutFillField;
            }
            set
            {
                this.refLineSlopeCutFillField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineSlopeCutFillSpecified
        {
            get
            {
                return this.refLineSlopeCutFillFieldSpecified;
            }
            set
            {
                this.refLineSlopeCutFillFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineSlopeDeltaHt
        {
            get
            {
                return this.refLineSlopeDeltaHtField;
            }
            set
            {
                this.refLineSlopeDeltaHtField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineSlopeDeltaHtSpecified
        {
            get
            {
                return this.refLineSlopeDeltaHtFieldSpecified;
            }
            set
            {
                this.refLineSlopeDeltaHtFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineDeltaPerpDist
        {
            get
            {
                return this.refLineDeltaPerpDistField;
            }
            set
            {
                this.refLineDeltaPerpDistField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineDeltaPerpDistSpecified
        {
            get
            {
                return this.refLineDeltaPerpDistFieldSpecified;
            }
            set
            {
                this.refLineDeltaPerpDistFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineDeltaSpatDist
        {
            get
            {
                return this.refLineDeltaSpatDistField;
            }
            set
            {
                this.refLineDeltaSpatDistField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineDeltaSpatDistSpecified
        {
            get
            {
                return this.refLineDeltaSpatDistFieldSpecified;
            }
            set
            {
                this.refLineDeltaSpatDistFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineDeltaHtStart
        {
            get
            {
                return this.refLineDeltaHtStartField;
            }
            set
            {
                this.refLineDeltaHtStartField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineDeltaHtStartSpecified
        {
            get
            {
                return this.refLineDeltaHtStartFieldSpecified;
            }
            set
            {
                this.refLineDeltaHtStartFieldSpecified = value;
            }
        }

        [XmlAttribute]
        public double RefLineDeltaPerpHtLine
        {
            get
            {
                return this.refLineDeltaPerpHtLineField;
            }
            set
            {
                this.refLineDeltaPerpHtLineField = value;
            }
        }

        [XmlIgnore]
        public bool RefLineDeltaPerpHtLineSpecified
        {
            get
            {
                return this.refLineDeltaPerpHtLineFieldSpecified;
            }
            set
            {
                this.refLineDeltaPerpHtLineFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PointRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignPointEllipHt { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignCutFillHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDesignStationAlong { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineProjStnAlongLV { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDesignStationAlongSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineNorthing { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeStampSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double timeStamp { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineName { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CoordinateSystemStateSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CoordinateSystemState { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeodeticDatumSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GeodeticDatumKind GeodeticDatum { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignVerticalPoint { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignHorizontalPoint { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignPointGeoidHt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartOffsetNorthingEqualsRefLineOffsetNorthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StartOffsetNorthingEqualsRefLineOffsetNorth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndOffsetNorthEqualsRefLineOffsetNorthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double EndOffsetNorthEqualsRefLineOffsetNorth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDeltaEastSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDeltaEast { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDeltaNorthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDeltaNorth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineOffsetDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineOffsetDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RefLineDeltaHtSlopeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RefLineDeltaHtSlope { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignPointHorizontalType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefLineDesignPointVerticalType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CreationDateTime { get; set; }
    }
}
