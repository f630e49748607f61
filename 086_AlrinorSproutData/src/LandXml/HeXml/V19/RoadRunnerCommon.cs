/*
 * Carries the RR-prefixed XML attributes of a HeXML 1.9 application element: names and text values
 * as strings, measured and design quantities as doubles. XmlSerializer maps every property to an
 * attribute of the same name, regardless of declaration order. Each double has a companion bool
 * ending in Specified that is never serialized itself but decides whether the double is written.
 * On reading, the serializer sets that flag to true when the attribute is present. A caller that
 * sets a double must also set its flag, or the value is silently dropped on output.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute("RoadRunnerCommon", Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=true)]
    public partial class RoadRunnerCommon : ApplicationType
    {
        /// <summary>
        /// String attributes have no Specified flag; a null string is left out of the output, and
        /// it stays null when the attribute is missing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMJobName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRPointID { get; set; }

        /// <summary>
        /// Example: RRCentreLineGrade = 2.5 with RRCentreLineGradeSpecified false writes nothing;
        /// reading RRCentreLineGrade="2.5" sets the value to 2.5 and the flag to true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineGrade { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineGradeSpecified { get; set; }

        /// <summary>
        /// This flag pairs with RRCentreLineHeight further down; the serializer matches the two by
        /// name, not by position.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineRadius { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineRadiusSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineTangent { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCentreLineTangentSpecified { get; set; }

        /// <summary>
        /// When the flag is false after reading, the double keeps its default of 0, so a real 0
        /// cannot be told apart from an absent attribute without checking the flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentChainage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentChainageSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignEasting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentDesignEastingSpecified { get; set; }

        /// <summary>
        /// Pairs by name with RRCurrentDesignNorth, which is declared later in the class.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentDesignNorthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRCurrentDesignHeightSpecified { get; set; }

        /// <summary>
        /// Each design point coordinate and height has its own flag, so a point may be written with
        /// any subset of them, for example easting and northing without either height.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointEasting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDesignPointEastingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointNorthing { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDesignPointNorthingSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointEllHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDesignPointEllHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDesignPointOrthoHeight { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDesignPointOrthoHeightSpecified { get; set; }

        /// <summary>
        /// Pairs by name with RRNearestTangentPoint, which is declared later.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRNearestTangentPointSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRNearestVerticalTangentPoint { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRNearestVerticalTangentPointSpecified { get; set; }

        /// <summary>
        /// Kept as free text; no conversion or check of the value happens here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RROffsetDirectionMethod { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RROffsetCentreLine { get; set; }

        /// <summary>
        /// The stake check and stake difference values follow the same rule: each is written only
        /// while its own flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeCheckHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeCheckHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeCheckOffset { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeCheckOffsetSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeDefinedChainage { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeDefinedChainageSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStake1DDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStake1DDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStake2DDiffSpecified { get; set; }

        /// <summary>
        /// Pairs by name with RRStake3DDiff, which is declared later.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStake3DDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeNorthingDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeNorthingDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeEastingDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeEastingDiffSpecified { get; set; }

        /// <summary>
        /// Pairs by name with RRStakeHeightDiff, which is declared later.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRStakeHeightDiffSpecified { get; set; }

        /// <summary>
        /// The 2ndLayer group: the name is a string with no flag, while the flow ratio, height and
        /// height difference each have a flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTM2ndLayerName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMFlowRatio2ndLayer { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMFlowRatio2ndLayerSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeight2ndLayer { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMHeight2ndLayerSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeightDiff2ndLayer { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMHeightDiff2ndLayerSpecified { get; set; }

        /// <summary>
        /// Value for RRCentreLineHeightSpecified, declared near the top; it is written only while
        /// that flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCentreLineHeight { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRCentreLineType { get; set; }

        /// <summary>
        /// A zero increment is written only when RRChainageIncrementSpecified is set, so an
        /// explicit 0 needs the flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRChainageIncrement { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRChainageIncrementSpecified { get; set; }

        /// <summary>
        /// Value for RRCurrentDesignNorthSpecified above; it is written only while that flag is
        /// true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRCurrentDesignNorth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRHeightDiffCentreLine { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRHeightDiffCentreLineSpecified { get; set; }

        /// <summary>
        /// Value for RRNearestTangentPointSpecified above.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRNearestTangentPoint { get; set; }

        /// <summary>
        /// Value for RRStake3DDiffSpecified above.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStake3DDiff { get; set; }

        /// <summary>
        /// Value for RRStakeHeightDiffSpecified above.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRStakeHeightDiff { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRLayerName { get; set; }

        /// <summary>
        /// Gated by RRDTMHeightDiffSpecified just below.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double RRDTMHeightDiff { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMHeightDiffSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMDeltaHeightSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RRDTMTriangleFlowRatioSpecified { get; set; }

        /// <summary>
        /// Free-text attribute with no flag, written whenever it is not null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RRDTMFlowDir2ndLayer { get; set; }
    }
}
