/*
 * Holds road-related result values as a flat set of XML attributes on top of RoadRunnerCommon, for
 * XmlSerializer in the HeXML 1.8 namespace. Each attribute takes its member name exactly, so
 * renaming a property changes the file format. Most doubles come with an XmlIgnore Specified flag
 * that gates writing and records presence on read, while doubles and bools without one are always
 * written. Many values that look numeric are strings and pass through unparsed. No member depends
 * on another, and the serializer sets them in whatever order the attributes appear.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad : RoadRunnerCommon
    {
        /// <summary>
        /// Strings have no Specified flags: a null reference omits the attribute, and an absent
        /// attribute leaves the property null after reading.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRRoadJobName { get; set; }

        /// <summary>
        /// This shares a name pattern with RoadStringLineName2 further down, but the two are
        /// independent attributes and nothing keeps them consistent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadStringLineName1 { get; set; }

        /// <summary>
        /// Parsed with XmlConvert on read, so the text must be in invariant form: "12.5" reads as
        /// 12.5, while "12,5" makes deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActualAngletoAlignment { get; set; }

        /// <summary>
        /// Writing needs both a value and this flag. For example, RoadActualAngletoAlignment = 1.2
        /// with the flag false writes nothing, so the value reads back as 0 with the flag false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActualAngletoAlignmentSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Road2ndLineName { get; set; }

        /// <summary>
        /// This chainage is a double with its own flag, unlike RRCurrentDesignChainage further
        /// down, which is plain text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineChainage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineChainageSpecified { get; set; }

        /// <summary>
        /// Each 2nd-line offset has its own flag, so a file may carry the horizontal offset alone
        /// while the vertical one stays 0 with its flag false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineDefinedHzOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineDefinedHzOffsetSpecified { get; set; }

        /// <summary>
        /// A file holding Road2ndLineDefinedVertOffset="-0.15" reads as -0.15 with the flag set
        /// true; leaving the attribute out yields 0 with the flag false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineDefinedVertOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineDefinedVertOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadVerticalAlignmentSquareOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadVerticalAlignmentSquareOffsetSpecified { get; set; }

        /// <summary>
        /// RoadLengthVerticalAlignment and RoadLengthHorizontal near the end are independent;
        /// neither is derived from the other here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLengthVerticalAlignment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLengthVerticalAlignmentSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActualHeight { get; set; }

        /// <summary>
        /// After reading, an absent RoadActualHeight and a height of 0 differ only in this flag, so
        /// code that tests the value alone cannot tell them apart.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActualHeightSpecified { get; set; }

        /// <summary>
        /// Any value XmlConvert can parse is accepted, including INF, -INF and NaN, and writing NaN
        /// produces the text NaN.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDirectionToPoint { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDirectionToPointSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDefinedAngleToAlignment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDefinedAngleToAlignmentSpecified { get; set; }

        /// <summary>
        /// The actual 2nd-line offsets sit beside the defined ones above; the class stores both and
        /// computes no difference between them.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineActualHzOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineActualHzOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineActualVertOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineActualVertOffsetSpecified { get; set; }

        /// <summary>
        /// RoadTaskType and RoadTask near the end are separate string attributes, each read and
        /// written on its own.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadTaskType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHingeName { get; set; }

        /// <summary>
        /// The ratio is stored as parsed, with no scaling or unit conversion in this class: 0.025
        /// in the file is 0.025 here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadCrossSlopeRatio { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadCrossSlopeRatioSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadCrossSlopeWidth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadCrossSlopeWidthSpecified { get; set; }

        /// <summary>
        /// The left, reference and right stringline height differences and offsets form parallel
        /// triples, each member with its own flag, so any subset may be present.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffLeftStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffLeftStringlineSpecified { get; set; }

        /// <summary>
        /// On write, doubles are formatted by XmlConvert in invariant form, so 0.5 appears as "0.5"
        /// regardless of the machine's culture.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffReferenceStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffReferenceStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffRightStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffRightStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDifferenceCrossSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDifferenceCrossSlopeSpecified { get; set; }

        /// <summary>
        /// Stringline names are plain strings and are not checked against the offsets or height
        /// differences that share their side.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLeftStringlineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetCrossSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetCrossSlopeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetLeftStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetLeftStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetReferenceStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetReferenceStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetRightStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetRightStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadReferenceStringlineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadRightStringlineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSquareOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSquareOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadTravellerHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadTravellerHeightSpecified { get; set; }

        /// <summary>
        /// The serializer ignores the declaration order of these pairs; attributes may appear in
        /// any order in the file and are matched by name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadCurrentRatioSlopeHinge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadCurrentRatioSlopeHingeSpecified { get; set; }

        /// <summary>
        /// RoadDefinedHingeHeightDiff and RoadHingeHeightDiff further down are different attributes
        /// with different flags.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDefinedHingeHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDefinedHingeHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffSlopeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiff2ndLine { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiff2ndLineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHingeOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHingeOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffset2ndLine { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffset2ndLineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetSlopeSpecified { get; set; }

        /// <summary>
        /// A negative value such as -1.75 is accepted and written back as -1.75; no sign or range
        /// rule applies in this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeDistHinge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeDistHingeSpecified { get; set; }

        /// <summary>
        /// RoadSlopeRatio is a flagged double, whereas RoadSideSlopeRatio further down is text, so
        /// only this one is checked as a number on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeRatio { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeRatioSpecified { get; set; }

        /// <summary>
        /// RoadSlopeType and the bare SlopeType further down are both kept, and the serializer
        /// relates neither of them to the slope numbers.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSlopeType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSlopeManualDesign { get; set; }

        /// <summary>
        /// RoadSquareSlopeDist and RRSquareSlopeDist near the end are distinct attributes with
        /// distinct flags.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSquareSlopeDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSquareSlopeDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadMidStringlineName { get; set; }

        /// <summary>
        /// RoadActiveCrossSlope is free text; it is not converted to a bool or enum, so any value
        /// round-trips unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadActiveCrossSlope { get; set; }

        /// <summary>
        /// RoadHeightDiffCrown and RoadHeightDiffMidStringline are separate flagged values, and
        /// reading one never sets the other's flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffCrown { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffCrownSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffMidStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffMidStringlineSpecified { get; set; }

        /// <summary>
        /// The left and right cross-slope members are independent flagged doubles; nothing requires
        /// a left value to have a right partner.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLeftCrossSlopeHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLeftCrossSlopeHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLeftCrossSlopeRatio { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLeftCrossSlopeRatioSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadOffsetMidStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetMidStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadRightCrossSlopeHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadRightCrossSlopeHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadRightCrossSlopeRatio { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadRightCrossSlopeRatioSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadRightCrossSlopeWidth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadRightCrossSlopeWidthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHzOffsetLayer { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadStringLineName2 { get; set; }
        /// <summary>
        /// Here the flag comes before its value, but pairing is by name, so RRDTMHeightSpecified
        /// still controls RRDTMHeight.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMDeltaHeightSpecified { get; set; }

        /// <summary>
        /// RRDTMDeltaHeight and RRDTMDeltaHeight2ndLayer later are separate attributes, each with
        /// its own flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMDeltaHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeightDiff { get; set; }

        /// <summary>
        /// The flow direction is text, while the matching flow ratio below is a flagged double.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMTriangleFlowDirection { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMTriangleFlowRatioSpecified { get; set; }

        /// <summary>
        /// This value is written only when RRDTMTriangleFlowRatioSpecified, declared just above, is
        /// true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMTriangleFlowRatio { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadCenterStringlineName { get; set; }

        /// <summary>
        /// The path is held as plain text; nothing here opens or checks it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadDtmPath { get; set; }

        /// <summary>
        /// RoadLeftSlope and RoadRightSlope are strings, separate from the flagged doubles
        /// RoadSlopeLeft and RoadSlopeRight declared later; the names differ only in word order.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLeftSlope { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadRightSlope { get; set; }

        /// <summary>
        /// This bool has no flag, so it is always written, as false when unset. XmlConvert accepts
        /// true, false, 1 and 0 on read, and "True" makes deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RRActualIsLocal { get; set; }

        /// <summary>
        /// The actual east, north and height values are text, so they round-trip exactly as
        /// written, including any decimal separator, and must be parsed before any arithmetic.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRActualEast { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRActualNorth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRActualHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRActualLineRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRActualVertRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCurrentDesignElevation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCurrentDesignStation { get; set; }

        /// <summary>
        /// The stake direction is written only when this flag is true; after reading, a false flag
        /// means the file had no RRStakeDir.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeDirSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeDir { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRActualVertOffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRActualVertOff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRActualVert3DOffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRActualVert3DOff { get; set; }

        /// <summary>
        /// RRStake3DDiff has no flag, so it is always written: an unset value goes out as 0, and a
        /// file without it reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStake3DDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRActualSideOffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRActualSideOff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeDiff { get; set; }

        /// <summary>
        /// RRStakeHeightDiff is likewise unflagged, unlike RRStakeHeightDiff1 and
        /// RRStakeHeightDiff2ndLine further down, which each carry a flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeLeftSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeLeft { get; set; }

        /// <summary>
        /// RRCentreLineHeight is an always-written double, but the matching RRCentreLineOffset is
        /// text, so the two take different parsing paths on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCentreLineOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineDirectionSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineDirection { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCentreLineType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRChainageIncrementSpecified { get; set; }

        /// <summary>
        /// An increment of 0 is stored like any other value; nothing here rejects zero or negative
        /// increments.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRChainageIncrement { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDiffToTopOfKerbSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDiffToTopOfKerb { get; set; }

        /// <summary>
        /// RRCurrentDesignEast is text, while RRCurrentDesignNorth is an unflagged double. A
        /// non-numeric north value fails on read and an unset north is written as 0, but east
        /// passes through as given.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCurrentDesignEast { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignNorth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCurrentDesignLineRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCurrentDesignVertRef { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCurrentDesignChainage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLeftSideOffsetSpecified { get; set; }

        /// <summary>
        /// The left and right side offsets carry separate flags, so one side can be recorded
        /// without the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLeftSideOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadRightSideOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadRightSideOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSideSlopeLengthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSideSlopeLength { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRHeightDiffCentreLineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHeightDiffCentreLine { get; set; }

        /// <summary>
        /// RRNearestTangentPoint has no flag, so it is written even when never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRNearestTangentPoint { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDistanceAlongSlopeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDistanceAlongSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRVerticalOffsetReferenceFeatureSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRVerticalOffsetReferenceFeature { get; set; }

        /// <summary>
        /// The survey direction is held as text, with no fixed set of allowed values in this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRSlopeSurvDirection { get; set; }

        /// <summary>
        /// This flag pairs with RRNearestDTMPoint two members down; the unrelated string between
        /// them does not affect the pairing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRNearestDTMPointSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMFlowDir2ndLayer { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRNearestDTMPoint { get; set; }

        /// <summary>
        /// These three flags each pair by name with one of the three doubles declared after them.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineSideOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineVertOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineActualSideOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineSideOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineActualSideOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineVertOffset { get; set; }

        /// <summary>
        /// Kept as text, so a radius is not parsed or validated here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRSickleRadius { get; set; }

        /// <summary>
        /// Serialized under the attribute name FOM_PNO, exactly as the member is spelled.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FOM_PNO { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRHeightDiffStringLineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHeightDiffStringLine { get; set; }

        /// <summary>
        /// The 2nd-layer DTM name is text, while its delta height and slope below are flagged
        /// doubles.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMName2ndLayer { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMDeltaHeight2ndLayer { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMDeltaHeight2ndLayerSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMSlope2ndLayer { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMSlope2ndLayerSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineCut { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineCutSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadTask { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDeltaHeightLeftStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDeltaHeightLeftStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDeltaHeightRightStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDeltaHeightRightStringline { get; set; }

        /// <summary>
        /// The 2D distances and delta heights to the left, right and reference stringlines are all
        /// optional and may appear in any combination.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2DDistanceLeftStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2DDistanceLeftStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2DDistanceRightStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2DDistanceRightStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadPerpendicularOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadPerpendicularOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2DDistanceReferenceStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2DDistanceReferenceStringline { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSideSlopeRatio { get; set; }

        /// <summary>
        /// RoadSecondLineName is a separate attribute from Road2ndLineName near the top; a file may
        /// carry either or both.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSecondLineName { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHingeHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHingeHeightDiff { get; set; }

        /// <summary>
        /// RRDTMName and RoadDtmName later differ in prefix and case and are two separate
        /// attributes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMName { get; set; }

        /// <summary>
        /// name and id are plain strings; this class enforces no uniqueness among entries.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RightStringlineOffsetSpecified { get; set; }

        /// <summary>
        /// RightStringlineOffset and LeftStringlineOffset lack the Road prefix and are separate
        /// from RoadOffsetRightStringline and RoadOffsetLeftStringline above.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RightStringlineOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeftStringlineOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LeftStringlineOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLayerHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSurfaceGradeRatioSpecified { get; set; }

        /// <summary>
        /// RoadSurfaceGradeRatio is a flagged double, while RoadSurfaceGrade further down is text;
        /// both can be present together.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSurfaceGradeRatio { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiff { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SlopeType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HorzCutFillSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double HorzCutFill { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeHeightDiff2ndLine { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeHeightDiff2ndLineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeHeightDiff1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeHeightDiff1Specified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Stake3VerticalSpecified { get; set; }

        /// <summary>
        /// Stake3Vertical and RRStake3HorzDistance below are independent flagged doubles despite
        /// their similar names.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Stake3Vertical { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeTraverseHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeTraverseHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeT2HeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeT2HeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStake3HorzDistanceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStake3HorzDistance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadMeasuredSlopeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadMeasuredSlope { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSide { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHingeStringlineName { get; set; }

        /// <summary>
        /// The distance is stored as text, so a missing value stays null rather than 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StakeTrvPlnDistance { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadStringlineOffset { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadActiveSide { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeRightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeRight { get; set; }

        /// <summary>
        /// Kept as text, so an identifier with leading zeros such as "007" is preserved rather than
        /// read as 7.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadWayTypeId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLeftCrossSlope { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadRightCrossSlope { get; set; }

        /// <summary>
        /// The flag also gates this string: RoadOffsetActualMeasured is written only when it is
        /// non-null and the flag is true, and reading sets the flag when the attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadOffsetActualMeasuredSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadOffsetActualMeasured { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffActualMeasuredSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHeightDiffActualMeasured { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSurfaceGrade { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeSpecified { get; set; }

        /// <summary>
        /// RoadSlope, RoadSlopeLeft and RoadSlopeRight are three separate flagged attributes;
        /// setting one does not fill the others.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlope { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadDtmName { get; set; }

        /// <summary>
        /// This height offset is held as text: "0.25" stays the string "0.25", with no conversion
        /// and no default of 0 when absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadDtmHeightOffset { get; set; }

        /// <summary>
        /// The date and time are kept as text with no DateTime conversion, so any format in the
        /// file round-trips unchanged and an unusual one cannot make deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CreationDateTime { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDesignPointEllipsoidHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointEllipsoidHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeAzimuthSpecified { get; set; }

        /// <summary>
        /// The azimuth is stored as parsed, with no normalisation into a range: 400.5 in the file
        /// stays 400.5.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeAzimuth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeHorizDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeHorizDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRChainageAlongSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRChainageAlong { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeOrthoDistanceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeOrthoDistance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeAlongDistanceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeAlongDistance { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }

        /// <summary>
        /// Version is text; nothing in this class reads it to change how the other attributes are
        /// interpreted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineAzimuthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineAzimuth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCentreLineElementType { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLengthHorizontalSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLengthHorizontal { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRSquareSlopeDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRSquareSlopeDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeCheckOffsetAngleSpecified { get; set; }

        /// <summary>
        /// Each check value needs its flag true to be written; with RRStakeCheckBearing = 12.0 and
        /// its flag false, the attribute is omitted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeCheckOffsetAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeCheckBearingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeCheckBearing { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRStakeCheckOffsetDirection { get; set; }

        /// <summary>
        /// Layer and element names are plain text and, like every string attribute here, are
        /// omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLayerName { get; set; }

        /// <summary>
        /// A file attribute that matches no member name here or in RoadRunnerCommon is ignored on
        /// read, so a misspelled member name loses that data without an error.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadElementName { get; set; }
    }
}
