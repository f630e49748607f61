/*
 * Carries one set of road results as flat XML attributes on a single element, and each attribute
 * is named exactly like its property, so renaming a property changes the document format. A string
 * property is written whenever it is non-null. Each double has a matching Specified flag that
 * XmlSerializer checks before writing and sets after reading, because a double alone cannot tell a
 * missing attribute from a real 0. Nothing in this class validates values or checks that related
 * attributes appear together.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad : RoadRunnerCommon
    {
        /// <summary>
        /// Free text; a null value omits the attribute, while an empty string writes the attribute
        /// with no value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRRoadJobName { get; set; }

        /// <summary>
        /// Nothing in this class ties this text to a stringline defined elsewhere in the document;
        /// any string is accepted.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadStringLineName1 { get; set; }

        /// <summary>
        /// XmlSerializer writes this value in XmlConvert's culture-invariant form, so 12.5 appears
        /// as 12.5 on any locale; text that is not a number makes Deserialize throw
        /// InvalidOperationException.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActualAngletoAlignment { get; set; }

        /// <summary>
        /// Code that assigns RoadActualAngletoAlignment must also set this to true, or the value is
        /// silently dropped on write; the link works only by name, so both names must change
        /// together.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActualAngletoAlignmentSpecified { get; set; }

        /// <summary>
        /// The Road2ndLine doubles below each carry their own flag, so any subset of them may be
        /// present alongside this name.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Road2ndLineName { get; set; }

        /// <summary>
        /// Example: Road2ndLineChainage = 120.0 with its flag false writes no attribute, while
        /// reading Road2ndLineChainage="120" yields 120.0 with the flag true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineChainage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineChainageSpecified { get; set; }

        /// <summary>
        /// The defined and actual horizontal offsets are separate attributes with independent
        /// flags; nothing here compares one with the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineDefinedHzOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineDefinedHzOffsetSpecified { get; set; }

        /// <summary>
        /// A value of 0 has meaning only when the flag is true; with the flag false, a 0 cannot be
        /// told apart from a value that was never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Road2ndLineDefinedVertOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Road2ndLineDefinedVertOffsetSpecified { get; set; }

        /// <summary>
        /// NaN and the infinities round-trip as the XML tokens NaN, INF and -INF rather than
        /// failing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadVerticalAlignmentSquareOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadVerticalAlignmentSquareOffsetSpecified { get; set; }

        /// <summary>
        /// This follows the same double-plus-flag pattern; leaving the flag false removes only this
        /// one attribute from the output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadLengthVerticalAlignment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadLengthVerticalAlignmentSpecified { get; set; }

        /// <summary>
        /// Assigning RoadActualHeight does not touch its flag, because the flag is an independent
        /// auto-property and is not computed from the value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadActualHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadActualHeightSpecified { get; set; }

        /// <summary>
        /// The value is kept as written, with no unit conversion or angle normalization, so 400 and
        /// 0 remain distinct values.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDirectionToPoint { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDirectionToPointSpecified { get; set; }

        /// <summary>
        /// This defined angle relates to the actual angle above only by name, and each has its own
        /// optional flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDefinedAngleToAlignment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDefinedAngleToAlignmentSpecified { get; set; }

        /// <summary>
        /// The actual offsets of the second line mirror its defined offsets, and all four flags are
        /// independent.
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
        /// This is raw text with no enum mapping, so any value, including an unfamiliar one, is
        /// accepted on read and written back.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadTaskType { get; set; }

        /// <summary>
        /// The hinge name is plain text; the hinge doubles further down are linked to it by no code
        /// in this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHingeName { get; set; }

        /// <summary>
        /// The cross-slope ratio and width are separate optional values, so a reader should test
        /// both flags before combining them.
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
        /// The left, reference and right height differences are three independent optional
        /// attributes, and any of them may be missing.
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
        /// Being a string, the left stringline name needs no flag, since null alone marks it as
        /// absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadLeftStringlineName { get; set; }

        /// <summary>
        /// The cross-slope offset and the left, reference and right offsets that follow are each
        /// optional doubles with their own flags.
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

        /// <summary>
        /// The reference and right stringline names, like the left one, are omitted from the output
        /// when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadReferenceStringlineName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadRightStringlineName { get; set; }

        /// <summary>
        /// The square offset and the traveller height follow the double-plus-flag pattern, so a
        /// reader must check the flag before trusting a 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSquareOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSquareOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadTravellerHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadTravellerHeightSpecified { get; set; }

        /// <summary>
        /// The slope and hinge doubles from here on are read and written independently; none of
        /// them is derived from another.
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

        /// <summary>
        /// The second-line height difference and offset are separate from the Road2ndLine
        /// attributes near the top, and each has its own flag.
        /// </summary>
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
        /// The slope distance and the slope ratio each write their attribute only while their own
        /// flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeDistHinge { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeDistHingeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadSlopeRatio { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadSlopeRatioSpecified { get; set; }

        /// <summary>
        /// RoadSlopeType and RoadSlopeManualDesign are plain text rather than enum or bool, so any
        /// spelling in the input is kept exactly as given.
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
        /// The mid stringline name is paired, by name only, with its optional height difference and
        /// offset further down.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadMidStringlineName { get; set; }

        /// <summary>
        /// This is a text attribute, and nothing here checks it against the left and right
        /// cross-slope values that follow.
        /// </summary>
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
        /// The left and right cross-slope height differences and ratios mirror each other but carry
        /// four independent flags.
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

        /// <summary>
        /// RoadRightCrossSlopeWidth is separate from RoadCrossSlopeWidth above; both may be present
        /// at once, each controlled by its own flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadRightCrossSlopeWidth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadRightCrossSlopeWidthSpecified { get; set; }

        /// <summary>
        /// Although its name reads like a number, this is a string attribute, so it has no flag and
        /// is written whenever it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RoadHzOffsetLayer { get; set; }

        /// <summary>
        /// This is distinct from RoadDefinedHingeHeightDiff above; writing one of them with its
        /// flag neither writes nor clears the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RoadDefinedHingeHeight { get; set; }

        /// <summary>
        /// Like the other flags, deserialization sets this only when the RoadDefinedHingeHeight
        /// attribute is present and leaves it false otherwise.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoadDefinedHingeHeightSpecified { get; set; }
    }
}
