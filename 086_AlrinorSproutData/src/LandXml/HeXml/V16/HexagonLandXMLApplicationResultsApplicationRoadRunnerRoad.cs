/*
 * Carries one set of road results as XML attributes for XmlSerializer, extending RoadRunnerCommon
 * in the HeXML 1.6 namespace. Each attribute name is the property name exactly, so renaming a
 * property changes the XML. Most numbers are doubles paired with an XmlIgnore'd ...Specified bool
 * that XmlSerializer links by name: the number is written only when its flag is true, and reading
 * the attribute sets the flag. Strings are left out when null, while the few value types without a
 * flag are always written. No member holds logic, so keeping values and flags consistent is up to
 * the caller.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=false)]
    public class HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad : RoadRunnerCommon
    {
        /// <summary>
        /// Free text; XmlSerializer leaves the attribute out when null and writes an empty
        /// attribute for an empty string, so the two stay distinct across a round trip.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRRoadJobName { get; set; }

        /// <summary>
        /// RoadStringLineName1 is its own attribute, separate from RoadStringLineName and
        /// RoadStringLine further down; the trailing digit is part of the XML name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadStringLineName1 { get; set; }

        /// <summary>
        /// A double written with XmlConvert in invariant form, so 0.25 appears as 0.25 under any
        /// machine culture, and NaN and infinities appear as NaN and INF.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActualAngletoAlignment { get; set; }

        /// <summary>
        /// Must be set true alongside RoadActualAngletoAlignment for the value to be written;
        /// setting only the double leaves the attribute out, and with the flag false a zero and an
        /// unset value look the same.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActualAngletoAlignmentSpecified { get; set; }

        /// <summary>
        /// Unlike the doubles around it, this string needs no flag: null alone keeps it out of the
        /// output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Road2ndLineName { get; set; }

        /// <summary>
        /// For example, after reading Road2ndLineChainage="105.3" this holds 105.3 and
        /// Road2ndLineChainageSpecified is true; if the attribute is absent the value stays 0 and
        /// the flag false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineChainage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineChainageSpecified { get; set; }

        /// <summary>
        /// The pairs from here on follow the same rule. When adding a double attribute that may be
        /// absent, add a bool named exactly as the property plus Specified and mark it XmlIgnore;
        /// otherwise XmlSerializer either always writes the number or writes the flag as an
        /// attribute of its own.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineDefinedHzOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineDefinedHzOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineDefinedVertOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineDefinedVertOffsetSpecified { get; set; }

        /// <summary>
        /// RoadVerticalAlignmentSquareOffset and RoadLengthVerticalAlignment are independent: each
        /// flag controls only its own attribute, so one can be written while the other is left out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadVerticalAlignmentSquareOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadVerticalAlignmentSquareOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLengthVerticalAlignment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLengthVerticalAlignmentSpecified { get; set; }

        /// <summary>
        /// A value of 0 with RoadActualHeightSpecified true is written as 0, which is how a real
        /// zero height is told apart from an absent one.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActualHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActualHeightSpecified { get; set; }

        /// <summary>
        /// Stored exactly as parsed; the class does no normalising of angles, so a value such as
        /// 400 or -10 round-trips unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDirectionToPoint { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDirectionToPointSpecified { get; set; }

        /// <summary>
        /// This defined angle and the actual angle above are separate pairs, so both may be present
        /// at once.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDefinedAngleToAlignment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDefinedAngleToAlignmentSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineActualHzOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineActualHzOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineActualVertOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineActualVertOffsetSpecified { get; set; }

        /// <summary>
        /// No set of allowed values is enforced; any string is read and written as given.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadTaskType { get; set; }

        /// <summary>
        /// Text with no flag; RoadHingeStringlineName further down is a distinct attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHingeName { get; set; }

        /// <summary>
        /// Holds the double parsed from the attribute text; this class applies no unit or sign
        /// convention to it.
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
        /// The left, reference and right height differences are independent pairs; XmlSerializer
        /// writes each only when its own flag is set, so any subset can appear.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffLeftStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffLeftStringlineSpecified { get; set; }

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
        /// RoadLeftStringlineName, RoadReferenceStringlineName and RoadRightStringlineName are
        /// plain text; nothing here checks that they name stringlines that exist.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLeftStringlineName { get; set; }

        /// <summary>
        /// The offset pairs for cross slope and for the left, reference and right stringlines
        /// mirror the height-difference pairs above, each with its own flag.
        /// </summary>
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

        /// <summary>
        /// Same pairing; a caller copying values from another instance must copy the flag too, or
        /// the copied number is not written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadTravellerHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadTravellerHeightSpecified { get; set; }

        /// <summary>
        /// The hinge and slope pairs that follow share no state; XmlSerializer sets each flag only
        /// for the attributes actually present in the input.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadCurrentRatioSlopeHinge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadCurrentRatioSlopeHingeSpecified { get; set; }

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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeDistHinge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeDistHingeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeRatio { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeRatioSpecified { get; set; }

        /// <summary>
        /// RoadSlopeType and RoadSlopeManualDesign are held as raw text, unlike the numeric slope
        /// values beside them, so this class does no conversion of them.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSlopeType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSlopeManualDesign { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSquareSlopeDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSquareSlopeDistSpecified { get; set; }

        /// <summary>
        /// RoadMidStringlineName and RoadActiveCrossSlope are text, so the cross-slope choice is
        /// kept as written rather than as a number or enum.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadMidStringlineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadActiveCrossSlope { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffCrown { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffCrownSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffMidStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffMidStringlineSpecified { get; set; }

        /// <summary>
        /// Left and right cross-slope height differences, ratios and the right width are separate
        /// pairs; the matching left width appears later as RoadLeftCrossSlopeWidth.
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

        /// <summary>
        /// Text, while RoadHorizontalAlignmentOffset below is a flagged double.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHzOffsetLayer { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHorizontalAlignmentOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHorizontalAlignmentOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadTargetHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadTargetHeightSpecified { get; set; }

        /// <summary>
        /// A separate attribute from RoadOffsetDirection further down; both may appear, and each is
        /// left out only when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RROffsetDirection { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadBackCentreLineDistance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadBackCentreLineDistanceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadReferenceContinousFeature { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadReferenceContinousFeatureSpecified { get; set; }

        /// <summary>
        /// The RR super-elevation, approach angle and evaluated distance pairs use the same flag
        /// rule as the Road pairs.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRSuperElevationValue { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRSuperElevationValueSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRToApproachHorizontalCentreLineAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRToApproachHorizontalCentreLineAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRSuperElevationProfile { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRSuperElevationProfileSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RREvaluatedDistance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RREvaluatedDistanceSpecified { get; set; }

        /// <summary>
        /// Has no Specified flag, so XmlSerializer always writes it, as 0 when never assigned, and
        /// a missing attribute reads back as 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignEast { get; set; }

        /// <summary>
        /// A separate attribute from RRRoadJobName at the top; an element may carry either, both or
        /// neither.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadJobName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDistanceToNearestKerb { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDistanceToNearestKerbSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSideName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadReferenceDTMStringlineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadReferenceDTMGrade { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadReferenceDTMGradeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadReferenceDTMHeightDifference { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadReferenceDTMHeightDifferenceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadReferenceDTMOOS { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadReferenceDTMOOSSpecified { get; set; }

        /// <summary>
        /// Text, whereas the DTM grade, height difference and OOS beside it are flagged doubles.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadReferenceDTMDirection { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLinePolylineDistance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLinePolylineDistanceSpecified { get; set; }

        /// <summary>
        /// A distinct attribute from RoadTaskType above; both are free text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadTask { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDesignHeightCrossSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDesignHeightCrossSlopeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDeltaCrossSlope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDeltaCrossSlopeSpecified { get; set; }

        /// <summary>
        /// These three pairs are distinct attributes from RoadHeightDiffLeftStringline and its
        /// siblings above; XmlSerializer treats each name separately, so both spellings can appear
        /// on one element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDifferenceReferenceStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDifferenceReferenceStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDifferenceLeftStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDifferenceLeftStringlineSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDifferenceRightStringline { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDifferenceRightStringlineSpecified { get; set; }

        /// <summary>
        /// RoadStringLine and RoadStringLineName are two text attributes; nothing here ties one to
        /// the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadStringLine { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadStringLineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiffSlopeHinge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffSlopeHingeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDirectionSlopeHinge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDirectionSlopeHingeSpecified { get; set; }

        /// <summary>
        /// Text, while RoadSlopeRatio above is a flagged double, so the two are never converted
        /// into each other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadSlopeDesignRatio { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDesignHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDesignHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDesignStakeDistance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDesignStakeDistanceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHingeStringlineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadOffsetLayer { get; set; }

        /// <summary>
        /// A flag may be declared before its value, as here; XmlSerializer matches them by name,
        /// not position.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDesignPointBearingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointBearing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeChainageSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeChainage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeOffsetDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeOffsetDiff { get; set; }

        /// <summary>
        /// The crown and layer descriptions are free text with no flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadRightCrownDescription { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLeftCrownDescription { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadRightLayerDescription { get; set; }

        /// <summary>
        /// RRDesignPointPntName and RRDesignPointPntType carry no flag, so both are always written:
        /// 0 and false when never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointPntName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RRDesignPointPntType { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointElevation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDesignPointElevationSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeElevationSpecified { get; set; }

        /// <summary>
        /// Kept as text; no Guid parsing or format check is applied.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDesignPointGuid { get; set; }

        /// <summary>
        /// The stake-to-design slope distance and angle pairs work like the others; absent
        /// attributes leave both values at 0 and both flags false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeToDesignARSlopeDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeToDesignARSlopeDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeToDesignARAngleOfToSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeToDesignARAngleOfTo { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineSlopeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineSlope { get; set; }

        /// <summary>
        /// Unlike the slope above it, this is text and has no flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCentreLineOffset { get; set; }

        /// <summary>
        /// The inside and outside distance and height pairs each stand alone; the outside pair
        /// comes after the position block below.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRInsideDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRInsideDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRInsideHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRInsideHeight { get; set; }

        /// <summary>
        /// RoadNorth through RoadStandardDeviationElevation have no flags and are always written;
        /// the bool members among them appear as true or false, and each value type reads back as
        /// its default when the attribute is missing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadNorth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RoadEast { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadElevation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RoadStandardDeviationEast { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadStandardDeviationNorth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool RoadStandardDeviationElevation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RROutsideDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RROutsideDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RROutsideHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RROutsideHeight { get; set; }

        /// <summary>
        /// The delta chainage, offset and height pairs are each written only when their own flag is
        /// true, so a caller reporting one delta leaves the others out without clearing them.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDeltaChainageSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDeltaChainage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDeltaOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDeltaOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDeltaHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDeltaHeight { get; set; }

        /// <summary>
        /// Actual offset, actual chainage, vertical offset and cross slope follow the same pattern;
        /// RoadCrossSlope here is numeric, unlike the RoadCrossSlopeAngle text further down.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActualOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActualOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActualChainageSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActualChainage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadVerticalOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadVerticalOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadCrossSlopeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadCrossSlope { get; set; }

        /// <summary>
        /// Distinct from RROffsetDirection above; each is its own attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadOffsetDirection { get; set; }

        /// <summary>
        /// Text; its flagged height difference follows.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMName2ndLayer { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMDeltaHeight2ndLayerSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMDeltaHeight2ndLayer { get; set; }

        /// <summary>
        /// Three flags grouped before their values; each still pairs by name with RoadAngletoZ,
        /// RoadHorizDist or RoadHeightDiff below.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadAngletoZSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHorizDistSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHorizDist { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadAngletoZ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDiff { get; set; }

        /// <summary>
        /// An imported enum with no flag, so it is always written from whatever the property holds,
        /// the enum default when never set; reading text that matches no member makes XmlSerializer
        /// throw.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ATRMode RoadAtrMode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadElementName { get; set; }

        /// <summary>
        /// LeftStringlineName, MiddleStringlineName and RightStringlineName are separate attributes
        /// from RoadLeftStringlineName and RoadRightStringlineName above and from RRLeftStringline
        /// and RRRightStringline at the end; nothing here keeps them in agreement.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LeftStringlineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MiddleStringlineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RightStringlineName { get; set; }

        /// <summary>
        /// Completes the left side of the cross-slope set; the flag comes first but pairs by name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLeftCrossSlopeWidthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLeftCrossSlopeWidth { get; set; }

        /// <summary>
        /// Text with no fixed set of values enforced.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadCrossSlopeType { get; set; }

        /// <summary>
        /// A separate attribute from RoadHeightDiff above and from the more specific
        /// height-difference pairs.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadHeightDifferenceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadHeightDifference { get; set; }

        /// <summary>
        /// Text, not a number, so no invariant-culture conversion applies to it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadCrossSlopeAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLongSlopeRatioSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLongSlopeRatio { get; set; }

        /// <summary>
        /// A DateTime with no flag, always written in xsd:dateTime form; a missing attribute reads
        /// back as DateTime.MinValue, and the value's Kind decides whether an offset or Z is
        /// written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DateTime Date { get; set; }

        /// <summary>
        /// RRRightStringline and RRLeftStringline end the class as plain text attributes, left out
        /// when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRRightStringline { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRLeftStringline { get; set; }
    }
}
