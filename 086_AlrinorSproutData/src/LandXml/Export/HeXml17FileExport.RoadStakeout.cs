namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Stakeout.Applications;

    partial class HeXml17FileExport
    {

        /// <summary>
        /// Each helper takes its target as object and casts it to one concrete type, so passing any
        /// other type throws InvalidCastException at run time rather than failing to compile.
        /// Callers must pair each getter and setter with the matching domain and XML objects.
        /// </summary>
        internal static void SetRoadSquareSlopeDistSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSquareSlopeDistSpecified = value;
        internal static void SetRoadSquareSlopeDist(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSquareSlopeDist = value;
        /// <summary>
        /// RoadRunnerCommon is a shared base type, so these RR setters work on any XML result type
        /// that derives from it, not only the road result.
        /// </summary>
        internal static void SetRRStakeCheckOffsetSpecified(object a, bool value) => ((RoadRunnerCommon)a).RRStakeCheckOffsetSpecified = value;
        internal static void SetRRStakeCheckOffset(object a, double value) => ((RoadRunnerCommon)a).RRStakeCheckOffset = value;
        /// <summary>
        /// Getters read plain double values, so a measurement the domain never set comes back as
        /// the property's stored value, possibly zero, and the caller decides whether it is
        /// written.
        /// </summary>
        internal static double GetVerticalOffsetReferenceFeature(object a) => ((IRoadSurveyResult)a).VerticalOffsetReferenceFeature;
        internal static void SetRRStakeCheckHeightDiff(object a, double value) => ((RoadRunnerCommon)a).RRStakeCheckHeightDiff = value;
        /// <summary>
        /// XmlSerializer writes a value-typed element only when its matching Specified flag is
        /// true, so setting a value without also setting the flag leaves it out of the file.
        /// </summary>
        internal static void SetRoadActualAngletoAlignmentSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadActualAngletoAlignmentSpecified = value;
        internal static double GetActualOffsetAngletoAlignment(object a) => ((IRoadSurveyResult)a).ActualOffsetAngletoAlignment;
        internal static void SetRoadActualAngletoAlignment(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadActualAngletoAlignment = value;
        internal static double GetDefinedOffsetAngletoAlignment(object a) => ((IRoadSurveyResult)a).DefinedOffsetAngletoAlignment;
        internal static void SetRoadDefinedAngleToAlignmentSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadDefinedAngleToAlignmentSpecified = value;
        internal static void SetRoadDefinedAngleToAlignment(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadDefinedAngleToAlignment = value;


        /// <summary>
        /// Returns the domain enum unchanged; conversion to the XML enum happens separately in
        /// ConvertOffsetDirection.
        /// </summary>
        internal static OffsetDirectionKind GetOffsetDirection(object a) => ((IRoadSurveyResult)a).OffsetDirection;

        /// <summary>
        /// Returned as object so it fits the same object-typed mapping shape as the other helpers;
        /// the caller has to cast it back to the XML enum type before assigning it.
        /// </summary>
        internal static object ConvertOffsetDirection(OffsetDirectionKind offsetDirectionMethod) => ToRoadRunnerOffSetDirectionKind(offsetDirectionMethod);


        /// <summary>
        /// The parameter is returned as object and is cast to IStakeoutRoadParameter by
        /// GetRoadJobName and GetRoadElementName, so it must be a road parameter when those are
        /// used.
        /// </summary>
        internal static object GetStakeoutParameter(object a) => ((IStakeoutApplication)a).Parameter;
        internal static object GetRoadJobName(object a) => ((IStakeoutRoadParameter)a).RoadJobName;
        /// <summary>
        /// The string cast on b accepts null, which leaves the element empty, but any non-string
        /// value throws InvalidCastException.
        /// </summary>
        internal static void SetRRRoadJobName(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RRRoadJobName = (string)b;
        internal static object GetRoadElementName(object a) => ((IStakeoutRoadParameter)a).RoadElementName;
        /// <summary>
        /// The road element name from GetRoadElementName is written into the layer name field here,
        /// so the two have to be passed together.
        /// </summary>
        internal static void SetRRLayerName(object a, object b) => ((RoadRunnerCommon)a).RRLayerName = (string)b;
        internal static void SetRefLineMeasPointID(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasPointID = (string)b;
        /// <summary>
        /// Only the Specified flag is exposed here; the start time value itself is set elsewhere,
        /// and clearing this flag drops the element whatever the value holds.
        /// </summary>
        internal static void SetApplicationStartDateTimeSpecified(object a, bool value) => ((ApplicationType)a).ApplicationStartDateTimeSpecified = value;
#if OTHER_VERSION // another version of GetSlopeDistanceHinge; the fuller one is built from HeXml17FileExport.RoadSlopeAccessors.cs
        internal static double GetSlopeDistanceHinge(object a) => ((IReferenceLinmiviLorResult)a).SlopeDistanceHinge;
#endif

        /// <summary>
        /// There is a flag setter for the hinge slope distance but no value setter here, so the
        /// value has to be assigned elsewhere before the flag has any effect.
        /// </summary>
        internal static void SetRefLineMeasSdHingeSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasSdHingeSpecified = value;
        internal static void SetRefLineMeasHdHingeSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasHdHingeSpecified = value;
        internal static void SetRefLineMeasHdHinge(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasHdHinge = value;
        internal static double GetHeightDifferenceHinge(object a) => ((IReferenceLinmiviLorResult)a).HeightDifferenceHinge;
        internal static void SetRefLineMeasHtDiffHingeSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasHtDiffHingeSpecified = value;
        internal static void SetRefLineMeasHtDiffHinge(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasHtDiffHinge = value;
        internal static void SetRefLineStakePointID(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineStakePointID = (string)b;
        internal static object GetDesignPointId(object a) => ((IPointStakeoutResult)a).DesignPointId;
        internal static void SetRefLineDesignPointID(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointID = (string)b;
        internal static object GetDesignPosition(object a) => ((IPointStakeoutResult)a).DesignPosition;
        /// <summary>
        /// RefLineCommon is the shared base for reference line types, so these coordinate system,
        /// datum and height kind setters apply to every reference line result that derives from it.
        /// </summary>
        internal static void SetRefLineCoordSysKindSpecified(object a, bool value) => ((RefLineCommon)a).RefLineCoordSysKindSpecified = value;
        internal static void SetRefLineCoordSysKind(object a, CoordSysKind value) => ((RefLineCommon)a).RefLineCoordSysKind = value;
        /// <summary>
        /// Only the Specified flag is set for the datum kind; the enum value is left at whatever it
        /// already holds, so turning the flag on writes that existing value.
        /// </summary>
        internal static void SetRefLineDatumKindSpecified(object a, bool value) => ((RefLineCommon)a).RefLineDatumKindSpecified = value;
        internal static void SetRefLineHeightKindSpecified(object a, bool value) => ((RefLineCommon)a).RefLineHeightKindSpecified = value;
        internal static void SetRefLineHeightKind(object a, HeightKindType value) => ((RefLineCommon)a).RefLineHeightKind = value;
        /// <summary>
        /// Used to decide whether grid-based coordinate kinds apply; the cast requires a coordinate
        /// reference system and throws for anything else.
        /// </summary>
        internal static bool IsLocalGridSystem(object a) => ((ICoordinateReferenceSystem)a).IsLocalGrid();
        /// <summary>
        /// East and north each have their own flag, so a caller has to set both flags to write a
        /// full design position.
        /// </summary>
        internal static void SetRefLineDesignPointEastSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointEastSpecified = value;
        internal static void SetRefLineDesignPointEast(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointEast = value;
        internal static object GetBasePoint(object a) => ((IReferenceLinmiviLorResult)a).BasePoint;
        internal static void SetRefLineDesignPointNorthSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointNorthSpecified = value;
        /// <summary>
        /// Decides whether the design height is written as orthometric; only the orthometric flag
        /// setter is exposed here, so other height kinds go through separate code.
        /// </summary>
        internal static bool IsPositionHeightOrthometric(object a) => ((IPosition)a).IsHeightOrthometric();
        internal static void SetRefLineDesignPointOrthoHtSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignPointOrthoHtSpecified = value;


        /// <summary>
        /// The along-line distances from the start and from the end are separate values, each with
        /// its own Specified flag.
        /// </summary>
        internal static double GetDesignOffsetAlongStart(object a) => ((IReferenceLineStakeoutResult)a).DesignOffsetAlongStart;
        internal static void SetRefLineDesignDistStartSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignDistStartSpecified = value;
        internal static double GetDesignOffsetAlongEnd(object a) => ((IReferenceLineStakeoutResult)a).DesignOffsetAlongEnd;
        internal static void SetRefLineDesignDistEndSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignDistEndSpecified = value;
        /// <summary>
        /// Read here, but no matching setter exists in this file; the DTM flag below is a separate
        /// field.
        /// </summary>
        internal static double GetDesignOffsetHeight(object a) => ((IReferenceLineStakeoutResult)a).DesignOffsetHeight;
        internal static void SetRefLineDTMSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDTMSpecified = value;
        /// <summary>
        /// UseDTMHeight is a bool, so it is read directly and not passed through the double-based
        /// Specified pattern used for measurements.
        /// </summary>
        internal static bool GetUseDTMHeight(object a) => ((IPointStakeoutResult)a).UseDTMHeight;
        internal static double GetVerticalDistance(object a) => ((IPointStakeoutResult)a).VerticalDistance;
        /// <summary>
        /// The 1D, 2D and 3D differences come from the vertical, horizontal and slope distances,
        /// which are read separately and mapped one to one.
        /// </summary>
        internal static void SetRefLine1DDiffSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLine1DDiffSpecified = value;
        internal static void SetRefLine1DDiff(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLine1DDiff = value;
        internal static double GetHorizontalDistance(object a) => ((IPointStakeoutResult)a).HorizontalDistance;
        internal static void SetRefLine2DDiffSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLine2DDiffSpecified = value;
        internal static void SetRefLine2DDiff(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLine2DDiff = value;
#if OTHER_VERSION // another version of GetSlopeDistance; the fuller one is built from HeXml17FileExport.RoadSlopeAccessors.cs
        internal static double GetSlopeDistance(object a) => ((IPointStakeoutResult)a).SlopeDistance;
#endif

        internal static void SetRefLine3DDiffSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLine3DDiffSpecified = value;
        internal static double GetDeltaEasting(object a) => ((IPointStakeoutResult)a).DeltaEasting;
        internal static void SetRefLineEastingDiffSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineEastingDiffSpecified = value;
        internal static void SetRefLineEastingDiff(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineEastingDiff = value;
        internal static double GetDeltaNorthing(object a) => ((IPointStakeoutResult)a).DeltaNorthing;
        internal static void SetRefLineNorthingDiffSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineNorthingDiffSpecified = value;
        internal static void SetRefLineNorthingDiff(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineNorthingDiff = value;
        internal static double GetDeltaHeight(object a) => ((IPointStakeoutResult)a).DeltaHeight;
        internal static void SetRefLineHeightDiffSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineHeightDiffSpecified = value;
        internal static void SetRefLineHeightDiff(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineHeightDiff = value;
        /// <summary>
        /// The in-out difference maps from DifferenceLength and the left-right difference from
        /// DifferenceCross. Only a flag is exposed for the first and only a value for the second,
        /// so each one's other half is set elsewhere.
        /// </summary>
        internal static double GetDifferenceLength(object a) => ((IPointStakeoutResult)a).DifferenceLength;
        internal static void SetRefLineInOutDiffSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineInOutDiffSpecified = value;
        internal static double GetDifferenceCross(object a) => ((IPointStakeoutResult)a).DifferenceCross;
        internal static void SetRefLineLeftRightDiff(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineLeftRightDiff = value;
        internal static double GetHeightDifferenceSlope(object a) => ((IReferenceLinmiviLorResult)a).HeightDifferenceSlope;
        internal static void SetRefLineSlopeDeltaHtSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineSlopeDeltaHtSpecified = value;
        internal static void SetRefLineSlopeDeltaHt(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineSlopeDeltaHt = value;
        internal static double GetHorizontalDistancePerpendicular(object a) => ((IReferenceLinmiviLorResult)a).HorizontalDistancePerpendicular;
        internal static void SetRefLineDeltaPerpDistSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaPerpDistSpecified = value;
        internal static void SetRefLineDeltaPerpDist(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaPerpDist = value;
        internal static void SetRefLineDeltaHtStartSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaHtStartSpecified = value;
        internal static void SetRefLineDeltaHtStart(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaHtStart = value;
        internal static double GetHeightDifferencePerpendicular(object a) => ((IReferenceLinmiviLorResult)a).HeightDifferencePerpendicular;
        internal static void SetRefLineDeltaPerpHtLineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaPerpHtLineSpecified = value;
        internal static void SetRefLineDeltaPerpHtLine(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDeltaPerpHtLine = value;
        /// <summary>
        /// Offset is read from the survey result but the flag belongs to RefLineCommon, so it also
        /// applies to reference line measure results.
        /// </summary>
        internal static double GetReferenceLineOffset(object a) => ((IReferenceLinmiviLorResult)a).Offset;
        internal static void SetRefLineMeasStkOffsetSpecified(object a, bool value) => ((RefLineCommon)a).RefLineMeasStkOffsetSpecified = value;
        internal static void SetRefLineDesignOffsetSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignOffsetSpecified = value;
        internal static double GetDesignOffsetAcross(object a) => ((IReferenceLineStakeoutResult)a).DesignOffsetAcross;
        internal static void SetRefLineDesignOffset(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineDesignOffset = value;
        /// <summary>
        /// The horizontal and vertical design point types come back as object and are written as
        /// strings by SetRefLinePOI and SetRefLineVertPOI, so a non-string value throws.
        /// </summary>
        internal static object GetDesignPointHorizontalType(object a) => ((IReferenceLineStakeoutResult)a).DesignPointHorizontalType;
        internal static void SetRefLinePOI(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLinePOI = (string)b;
        internal static object GetDesignPointVerticalType(object a) => ((IReferenceLineStakeoutResult)a).DesignPointVerticalType;
        internal static void SetRefLineVertPOI(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRefLineStakeout)a).RefLineVertPOI = (string)b;
        /// <summary>
        /// ExtraDTM and ExtraLine are returned as object and must be an
        /// IRoadReferenceDTMSurveyResult and an IRoadReferenceLinmiviLorResult for the helpers
        /// below; a null here makes those casts pass and the property reads throw
        /// NullReferenceException.
        /// </summary>
        internal static object GetExtraDTM(object a) => ((IRoadSurveyResult)a).ExtraDTM;
        internal static object GetReferenceDTMName(object a) => ((IRoadReferenceDTMSurveyResult)a).Name;
        /// <summary>
        /// The second DTM layer values go to the "2ndLayer" fields of RoadRunnerCommon, kept apart
        /// from the main layer name set by SetRRLayerName.
        /// </summary>
        internal static void SetRRDTM2ndLayerName(object a, object b) => ((RoadRunnerCommon)a).RRDTM2ndLayerName = (string)b;
        internal static double GetReferenceDTMHeight(object a) => ((IRoadReferenceDTMSurveyResult)a).DTMHeight;
        internal static void SetRRDTMHeight2ndLayer(object a, double value) => ((RoadRunnerCommon)a).RRDTMHeight2ndLayer = value;
        internal static void SetRRDTMHeight2ndLayerSpecified(object a, bool value) => ((RoadRunnerCommon)a).RRDTMHeight2ndLayerSpecified = value;
        internal static double GetReferenceDTMDeltaHeight(object a) => ((IRoadReferenceDTMSurveyResult)a).DeltaHeightDTM;
        internal static void SetRRDTMHeightDiff2ndLayer(object a, double value) => ((RoadRunnerCommon)a).RRDTMHeightDiff2ndLayer = value;
        /// <summary>
        /// Flow direction and flow ratio are read, but only the flow ratio flag has a setter here.
        /// </summary>
        internal static double GetReferenceDTMFlowDirection(object a) => ((IRoadReferenceDTMSurveyResult)a).FlowDirection;
        internal static double GetReferenceDTMFlowRatio(object a) => ((IRoadReferenceDTMSurveyResult)a).FlowRatio;
        internal static void SetRRDTMFlowRatio2ndLayerSpecified(object a, bool value) => ((RoadRunnerCommon)a).RRDTMFlowRatio2ndLayerSpecified = value;
        internal static object GetExtraLine(object a) => ((IRoadSurveyResult)a).ExtraLine;
        internal static object GetReferenceLineName(object a) => ((IRoadReferenceLinmiviLorResult)a).Name;
        internal static void SetRoad2ndLineName(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineName = (string)b;
        internal static double GetReferenceLineChainage(object a) => ((IRoadReferenceLinmiviLorResult)a).Chainage;
        internal static void SetRoad2ndLineChainage(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineChainage = value;
        internal static void SetRoad2ndLineChainageSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineChainageSpecified = value;
        /// <summary>
        /// The actual horizontal offset is read while the flag setter beside it is for the actual
        /// vertical offset; each Specified flag follows the element it is named for.
        /// </summary>
        internal static double GetReferenceLineActualHorizontalOffset(object a) => ((IRoadReferenceLinmiviLorResult)a).ActualHorizontalOffset;
        internal static void SetRoad2ndLineActualVertOffsetSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineActualVertOffsetSpecified = value;
        internal static double GetReferenceLineDefinedHorizontalOffset(object a) => ((IRoadReferenceLinmiviLorResult)a).DefinedHorizontalOffset;
        internal static void SetRoad2ndLineDefinedHzOffsetSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineDefinedHzOffsetSpecified = value;
        internal static double GetReferenceLineDefinedVerticalOffset(object a) => ((IRoadReferenceLinmiviLorResult)a).DefinedVerticalOffset;
        internal static void SetRoad2ndLineDefinedVertOffset(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineDefinedVertOffset = value;
        internal static void SetRoad2ndLineDefinedVertOffsetSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineDefinedVertOffsetSpecified = value;
        /// <summary>
        /// The task type is written as a plain string with no check on its content.
        /// </summary>
        internal static void SetRoadTaskType(object a, object b) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadTaskType = (string)b;
        /// <summary>
        /// Left, right and reference stringline height differences and the left and right offsets
        /// come from the cross-slope result, so the source must be an IRoadXSlopmiviLorResult.
        /// </summary>
        internal static double GetDeltaHeightLeftStringline(object a) => ((IRoadXSlopmiviLorResult)a).DeltaHeightLeftStringline;
        internal static void SetRoadHeightDiffLeftStringline(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffLeftStringline = value;
        internal static double GetDeltaHeightRightStringline(object a) => ((IRoadXSlopmiviLorResult)a).DeltaHeightRightStringline;
        internal static void SetRoadHeightDiffRightStringlineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffRightStringlineSpecified = value;
        internal static void SetRoadHeightDiffRightStringline(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffRightStringline = value;
        internal static double GetDeltaHeightReferenceStringline(object a) => ((IRoadXSlopmiviLorResult)a).DeltaHeightReferenceStringline;
        internal static void SetRoadHeightDiffReferenceStringlineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffReferenceStringlineSpecified = value;
        internal static void SetRoadHeightDifferenceCrossSlopeSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDifferenceCrossSlopeSpecified = value;
        internal static double GetOffsetLeftStringline(object a) => ((IRoadXSlopmiviLorResult)a).OffsetLeftStringline;
        internal static void SetRoadOffsetLeftStringlineSpecified(object a, bool value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetLeftStringlineSpecified = value;
        internal static void SetRoadOffsetLeftStringline(object a, double value) => ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetLeftStringline = value;
        internal static double GetOffsetRightStringline(object a) => ((IRoadXSlopmiviLorResult)a).OffsetRightStringline;
    }
}
