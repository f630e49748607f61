/*
 * Holds the attributes of one traverse result element from a HeXML 1.6 document so XmlSerializer
 * can read and write them. Every member declared here is an XML attribute, and any child content
 * comes from ApplicationType. A null string attribute is left out of the output. Each double or
 * bool that has an XmlIgnore ...Specified partner is written only when that flag is true, and the
 * serializer sets the flag to true when the attribute appears on read. Value-type members without
 * a flag are always written, and they read back as 0 or false when absent.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V16
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    /// <summary>
    /// Declared as an anonymous type with a root mapping, so the class maps to an element in the
    /// HeXML-1.6 namespace rather than to a named schema type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.6")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.6", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HexagonLandXMLApplicationResultsApplicationTraverse : ApplicationType
    {
        /// <summary>
        /// Identifier strings such as TravID are written verbatim and skipped entirely when null,
        /// so they need no separate presence flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravDesc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravObserver { get; set; }

        /// <summary>
        /// TravClosed is emitted only when TravClosedSpecified is true, so setting the bool alone
        /// leaves it out of the output. The same pairing governs TravEnded and TravAdjusted below.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravClosed { get; set; }

        /// <summary>
        /// Not serialized itself. The serializer matches it to TravClosed by name to decide whether
        /// to write that attribute, and sets it to true when TravClosed is present on read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravEnded { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravEndedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TravAdjusted { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAdjustedSpecified { get; set; }

        /// <summary>
        /// TravPointID and TravPointRole are plain text, and no set of allowed role values is
        /// enforced here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravPointID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravPointRole { get; set; }

        /// <summary>
        /// Declared as xs:integer but held as a string, so the value is not limited to the range of
        /// an int and must be parsed by the caller. Compare TravNumberOfSets further down, which is
        /// plain text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string TravNumberSets { get; set; }

        /// <summary>
        /// The all-sets means are independent optional values. For example, TravAllSetsMeanDist =
        /// 125.4 with TravAllSetsMeanDistSpecified = false writes nothing for the distance, while
        /// the mean azimuth is still written if its own flag is set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanAzimuth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanAzimuthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanHz { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanHzSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanVert { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanVertSpecified { get; set; }

        /// <summary>
        /// Closed and unadjusted accuracy figures are strings, so their format is whatever the
        /// document carries and no numeric conversion happens here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravClosed1DAcc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravClosed2DAcc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedAngMisc { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedAngMiscSpecified { get; set; }

        /// <summary>
        /// East and north closure errors have separate flags, so a document may carry one without
        /// the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedEastError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedEastErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedNorthError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedNorthErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedTotalDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedTotalDistSpecified { get; set; }

        /// <summary>
        /// TravTPSSetupID and the TPSSetupID attribute declared later have different names and are
        /// distinct attributes. Both can be present, and nothing here keeps them in step.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravTPSSetupID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStartStationID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravEndStationID { get; set; }

        /// <summary>
        /// Start and end azimuths are optional doubles, while the points they refer to are carried
        /// as the string attributes TravStartAzimuthPointID and TravEndAzimuthPointID.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravStartAzimuth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravStartAzimuthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravEndAzimuth { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravEndAzimuthSpecified { get; set; }

        /// <summary>
        /// Adjustment method names are free-text attributes and are omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravHzAdjustMethod { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravVertAdjustMethod { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravAnglAdjustMethod { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStartAzimuthPointID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravEndAzimuthPointID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjust1DAcc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravUnadjust2DAcc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustAngMisc { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustAngMiscSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustLgthError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustLgthErrorSpecified { get; set; }

        /// <summary>
        /// The four Trav2DHlmrt values are separate optional attributes, each gated by its own
        /// flag, so a partial set of scale, rotation and shifts round-trips as given.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtScaleFact { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtScaleFactSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtRotAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtRotAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtEastShft { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtEastShftSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Trav2DHlmrtNorthShft { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Trav2DHlmrtNorthShftSpecified { get; set; }

        /// <summary>
        /// Standard deviations for horizontal arc, vertical and distance values round-trip only
        /// when their flags are true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzArcStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzArcStdDevSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravVStdDevSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravDistStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravDistStdDevSpecified { get; set; }

        /// <summary>
        /// Item1 to Item4 serialize as attributes named Item1 to Item4, each gated by the Specified
        /// flag declared just before it. Declaration order has no effect on attributes.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Item1Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Item1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Item2Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Item2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Item3Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Item3 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Item4Specified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Item4 { get; set; }

        /// <summary>
        /// From here on, the flag is declared before its value. Pairing is by name, so
        /// TravClosedLenSpecified still controls TravClosedLen.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedLenSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedLen { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedAngToleranceSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedAngTolerance { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravClosedElevErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravClosedElevError { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TPSSetupID { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravErrorOfClosureSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravErrorOfClosure { get; set; }

        /// <summary>
        /// AngAdjustReadings has no Specified partner, so it is always written (as false when never
        /// set), and an absent attribute reads back as false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AngAdjustReadings { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AngCorrectionAppliedSpecified { get; set; }

        /// <summary>
        /// AnglGlobalAdjusted and AnglApplied follow the flagged pattern, so their flags must be
        /// set for either bool to appear.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AnglGlobalAdjusted { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnglGlobalAdjustedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AnglApplied { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnglAppliedSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravROLE { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravTargetPointID { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHzAzimuthSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHzAzimuth { get; set; }

        /// <summary>
        /// Slope distance, vertical angle and its standard deviation each need their own flag, and
        /// flag and value may appear in either order in the class.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravSlopeDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravSlopeDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVertAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravVertAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravVertAngleStdDevSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVertAngleStdDev { get; set; }

        /// <summary>
        /// The angular, azimuth, north, east and height errors are independent. Reading a document
        /// that gives only TravNorthError leaves the other four at 0 with their flags false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAngularErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAngularError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAzimuthErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAzimuthError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravNorthErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravNorthError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravEastErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravEastError { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravHeightErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravHeightError { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravStationID { get; set; }

        /// <summary>
        /// Unlike TravNumberSets, this count has no integer data type, so any text is accepted and
        /// written back unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravNumberOfSets { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanVSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanV { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravAllSetsMeanSlopeDistSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravAllSetsMeanSlopeDist { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravVArcStdDevSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravVArcStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravSlopeDistStdDevSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravSlopeDistStdDev { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustAngErrSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustAngErr { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravUnadjustHzDistErrorSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustHzDistError { get; set; }

        /// <summary>
        /// TravUnadjustLgth and TravUnadjustHgtErr have no flags and are always written. When never
        /// set they are written as 0, which is also what an absent attribute reads back as.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustLgth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravUnadjustHgtErr { get; set; }

        /// <summary>
        /// TravName and TravDescription are separate attributes from TravDesc above, and each is
        /// omitted only when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravName { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravDescription { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravMethod { get; set; }

        /// <summary>
        /// TravPointingAccuracy and TravStationClosurePrecision likewise have no flags, so both
        /// always appear in the output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravPointingAccuracy { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double TravStationClosurePrecision { get; set; }

        /// <summary>
        /// These precision values are strings, unlike the numeric TravStationClosurePrecision
        /// above.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravPrecision { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TravClosedPrecision { get; set; }

        /// <summary>
        /// ApplicationID is a plain string attribute on this element and is omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ApplicationID { get; set; }
    }
}
