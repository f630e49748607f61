using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using NLog;

    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// These helpers take every argument as object and cast it to one exact type. A wrong type
        /// throws InvalidCastException, and a null target throws NullReferenceException at the
        /// member access. Each Is...Specified flag follows the XmlSerializer convention: when it is
        /// false, the matching value property holds its type default (0.0, false or
        /// DateTime.MinValue). That default cannot be told apart from a real value, so callers read
        /// the value only after the flag is true.
        /// </summary>
        internal static bool IsRRCurrentDesignHeightSpecified(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRCurrentDesignHeightSpecified;
        }

        /// <summary>
        /// The position is cast to IPosition before assignment. A null position is stored as null,
        /// but a non-position object throws.
        /// </summary>
        internal static void SetCurrentDesignPosition(object a, object b)
        {
            ((Dom.Stakeout.Applications.IRoadSurveyResult)a).CurrentDesignPosition = (Dom.IPosition)b;
        }

        internal static bool IsRRStakeDefinedChainageSpecified(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRStakeDefinedChainageSpecified;
        }

        /// <summary>
        /// Chainage is copied as read, with no unit or range conversion. The caller should check
        /// IsRRStakeDefinedChainageSpecified first, because an absent chainage reads as 0.0.
        /// </summary>
        internal static void SetDefinedChainage(object a, double b)
        {
            ((Dom.Stakeout.Applications.IRoadSurveyResult)a).DefinedChainage = b;
        }

        internal static bool IsRoadVerticalAlignmentSquareOffsetSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadVerticalAlignmentSquareOffsetSpecified;
        }

        internal static double GetRoadVerticalAlignmentSquareOffset(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadVerticalAlignmentSquareOffset;
        }

        internal static bool IsRoadLengthVerticalAlignmentSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLengthVerticalAlignmentSpecified;
        }

        internal static bool IsRoadActualHeightSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadActualHeightSpecified;
        }

        internal static bool IsRRHeightDiffCentreLineSpecified(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRHeightDiffCentreLineSpecified;
        }

        internal static void SetDeltaHeightCenterline(object a, double b)
        {
            ((Dom.Stakeout.Applications.IRoadSurveyResult)a).DeltaHeightCenterline = b;
        }

        /// <summary>
        /// This getter has no Specified companion in this group. An absent value arrives as 0.0 and
        /// is passed on unchanged.
        /// </summary>
        internal static double GetRRNearestTangentPoint(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRNearestTangentPoint;
        }

        internal static void SetDeltaChainageToHorizontalTangentPoint(object a, double b)
        {
            ((Dom.Stakeout.Applications.IRoadSurveyResult)a).DeltaChainageToHorizontalTangentPoint = b;
        }

        internal static bool IsRRNearestVerticalTangentPointSpecified(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRNearestVerticalTangentPointSpecified;
        }

        internal static double GetRRNearestVerticalTangentPoint(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRNearestVerticalTangentPoint;
        }

        internal static void SetDeltaChainageToVerticalTangentPoint(object a, double b)
        {
            ((Dom.Stakeout.Applications.IRoadSurveyResult)a).DeltaChainageToVerticalTangentPoint = b;
        }

        internal static bool IsRoadSquareSlopeDistSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSquareSlopeDistSpecified;
        }

        internal static double GetRoadSquareSlopeDist(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSquareSlopeDist;
        }

        internal static bool IsRRStakeCheckOffsetSpecified(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRStakeCheckOffsetSpecified;
        }

        internal static void SetHorizontalOffsetReferenceFeature(object a, double b)
        {
            ((Dom.Stakeout.Applications.IRoadSurveyResult)a).HorizontalOffsetReferenceFeature = b;
        }

        internal static double GetRRStakeCheckHeightDiff(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRStakeCheckHeightDiff;
        }

        internal static void SetVerticalOffsetReferenceFeature(object a, double b)
        {
            ((Dom.Stakeout.Applications.IRoadSurveyResult)a).VerticalOffsetReferenceFeature = b;
        }

        internal static bool IsRoadActualAngletoAlignmentSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadActualAngletoAlignmentSpecified;
        }

        internal static double GetRoadActualAngletoAlignment(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadActualAngletoAlignment;
        }

        internal static void SetActualOffsetAngletoAlignment(object a, double b)
        {
            ((Dom.Stakeout.Applications.IRoadSurveyResult)a).ActualOffsetAngletoAlignment = b;
        }

        internal static bool IsRoadDefinedAngleToAlignmentSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadDefinedAngleToAlignmentSpecified;
        }

        internal static double GetRoadDefinedAngleToAlignment(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadDefinedAngleToAlignment;
        }

        internal static void SetDefinedOffsetAngletoAlignment(object a, double b)
        {
            ((Dom.Stakeout.Applications.IRoadSurveyResult)a).DefinedOffsetAngletoAlignment = b;
        }

        /// <summary>
        /// The return type is object, so the caller must pass the result through
        /// ConvertToOffsetDirectionKind rather than assign it directly.
        /// </summary>
        internal static object GetRROffsetDirectionMethod(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RROffsetDirectionMethod;
        }

        /// <summary>
        /// The argument must be a string or null. Any other type throws InvalidCastException before
        /// ToOffSetDirectionKind runs.
        /// </summary>
        internal static Dom.Stakeout.Applications.OffsetDirectionKind ConvertToOffsetDirectionKind(object a)
        {
            return ToOffSetDirectionKind((string)a);
        }

        internal static void SetOffsetDirection(object a, Dom.Stakeout.Applications.OffsetDirectionKind b)
        {
            ((Dom.Stakeout.Applications.IRoadSurveyResult)a).OffsetDirection = b;
        }

        /// <summary>
        /// The layer name comes back as object. SetDtmName casts it with (string), so a null name
        /// is stored as null rather than rejected.
        /// </summary>
        internal static object GetRRDTM2ndLayerName(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRDTM2ndLayerName;
        }

        internal static bool IsRRDTMHeight2ndLayerSpecified(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRDTMHeight2ndLayerSpecified;
        }

        internal static bool IsRRDTMHeightDiff2ndLayerSpecified(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRDTMHeightDiff2ndLayerSpecified;
        }

        internal static object GetRRDTMFlowDir2ndLayer(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRDTMFlowDir2ndLayer;
        }

        /// <summary>
        /// This targets the concrete RoadReferenceDTMSurveyResult type, while SetExtraDtm takes the
        /// interface. The object filled here must be a RoadReferenceDTMSurveyResult, or this cast
        /// throws.
        /// </summary>
        internal static void SetDtmName(object a, object b)
        {
            ((Dom.Stakeout.Applications.RoadReferenceDTMSurveyResult)a).Name = (string)b;
        }

        internal static double GetRRDTMHeight2ndLayer(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRDTMHeight2ndLayer;
        }

        internal static void SetDtmHeight(object a, double b)
        {
            ((Dom.Stakeout.Applications.RoadReferenceDTMSurveyResult)a).DTMHeight = b;
        }

        internal static void SetDtmFlowDirection(object a, double b)
        {
            ((Dom.Stakeout.Applications.RoadReferenceDTMSurveyResult)a).FlowDirection = b;
        }

        /// <summary>
        /// The flow ratio has its own Specified flag, separate from the flow direction. The two may
        /// be present independently.
        /// </summary>
        internal static bool IsRRDTMFlowRatio2ndLayerSpecified(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRDTMFlowRatio2ndLayerSpecified;
        }

        internal static double GetRRDTMFlowRatio2ndLayer(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRDTMFlowRatio2ndLayer;
        }

        /// <summary>
        /// The tolerance comes from MathPrecision.AlmostZero. A value that is close to zero but not
        /// exactly zero counts as zero, so a tiny ratio such as 1e-15 can be treated as absent.
        /// </summary>
        internal static bool IsAlmostZero(double a)
        {
            return Alrinor.Sprout.Math.MathPrecision.AlmostZero(a);
        }

        internal static void SetDtmFlowRatio(object a, double b)
        {
            ((Dom.Stakeout.Applications.RoadReferenceDTMSurveyResult)a).FlowRatio = b;
        }

        /// <summary>
        /// The extra DTM object is cast to IRoadReferenceDTMSurveyResult on assignment. Null clears
        /// the reference; any other type throws.
        /// </summary>
        internal static void SetExtraDtm(object a, object b)
        {
            ((Dom.Stakeout.Applications.IRoadSurveyResult)a).ExtraDTM = (Dom.Stakeout.Applications.IRoadReferenceDTMSurveyResult)b;
        }

        internal static object GetRoad2ndLineName(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineName;
        }

        internal static bool IsRoad2ndLineChainageSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineChainageSpecified;
        }

        internal static bool IsRoad2ndLineActualVertOffsetSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineActualVertOffsetSpecified;
        }

        internal static bool IsRoad2ndLineActualHzOffsetSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineActualHzOffsetSpecified;
        }

        internal static bool IsRoad2ndLineDefinedHzOffsetSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineDefinedHzOffsetSpecified;
        }

        /// <summary>
        /// This writes to the concrete RoadReferenceLinmiviLorResult. SetExtraLine later stores the
        /// same object through its interface, so setting the fields first and attaching afterwards
        /// leaves a complete line on the result.
        /// </summary>
        internal static void SetLineChainage(object a, double b)
        {
            ((Dom.Stakeout.Applications.RoadReferenceLinmiviLorResult)a).Chainage = b;
        }

        internal static double GetRoad2ndLineActualHzOffset(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineActualHzOffset;
        }

        internal static double GetRoad2ndLineActualVertOffset(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineActualVertOffset;
        }

        internal static void SetLineActualVerticalOffset(object a, double b)
        {
            ((Dom.Stakeout.Applications.RoadReferenceLinmiviLorResult)a).ActualVerticalOffset = b;
        }

        internal static double GetRoad2ndLineDefinedHzOffset(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineDefinedHzOffset;
        }

        internal static bool IsRoad2ndLineDefinedVertOffsetSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineDefinedVertOffsetSpecified;
        }

        internal static double GetRoad2ndLineDefinedVertOffset(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).Road2ndLineDefinedVertOffset;
        }

        /// <summary>
        /// Null is accepted and stored as no extra line. Any other object that does not implement
        /// IRoadReferenceLinmiviLorResult throws.
        /// </summary>
        internal static void SetExtraLine(object a, object b)
        {
            ((Dom.Stakeout.Applications.IRoadSurveyResult)a).ExtraLine = (Dom.Stakeout.Applications.IRoadReferenceLinmiviLorResult)b;
        }

        internal static bool IsRefLineChainageSpecified(object a)
        {
            return ((HeXml.V15.RefLineCommon)a).RefLineChainageSpecified;
        }

        internal static double GetRefLineChainage(object a)
        {
            return ((HeXml.V15.RefLineCommon)a).RefLineChainage;
        }

        internal static bool IsRefLineHtOffsetSpecified(object a)
        {
            return ((HeXml.V15.RefLineCommon)a).RefLineHtOffsetSpecified;
        }

        internal static double GetRefLineHtOffset(object a)
        {
            return ((HeXml.V15.RefLineCommon)a).RefLineHtOffset;
        }

        /// <summary>
        /// Height offset and plain offset write to IStakeoutPointParameter, not to the road result.
        /// The target here is a stakeout point parameter.
        /// </summary>
        internal static void SetPointHeightOffset(object a, double b)
        {
            ((Dom.Stakeout.Applications.IStakeoutPointParameter)a).HeightOffset = b;
        }

        internal static bool IsRefLineOffsetSpecified(object a)
        {
            return ((HeXml.V15.RefLineCommon)a).RefLineOffsetSpecified;
        }

        internal static void SetPointOffset(object a, double b)
        {
            ((Dom.Stakeout.Applications.IStakeoutPointParameter)a).Offset = b;
        }

        internal static object GetRRRoadJobName(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RRRoadJobName;
        }

        internal static void SetRoadJobName(object a, object b)
        {
            ((Dom.Stakeout.Applications.IStakeoutRoadParameter)a).RoadJobName = (string)b;
        }

        internal static object GetRRLayerName(object a)
        {
            return ((HeXml.V15.RoadRunnerCommon)a).RRLayerName;
        }

        internal static void SetRoadElementName(object a, object b)
        {
            ((Dom.Stakeout.Applications.IStakeoutRoadParameter)a).RoadElementName = (string)b;
        }

        internal static object GetTravID(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravID;
        }

        internal static void SetTraverseId(object a, object b)
        {
            ((Dom.Tps.Applications.TPSTraverseApplication)a).TraverseId = (string)b;
        }

        internal static object GetTravDesc(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravDesc;
        }

        internal static void SetTraverseDescription(object a, object b)
        {
            ((Dom.Tps.Applications.TPSTraverseApplication)a).Description = (string)b;
        }

        /// <summary>
        /// The operator name is cast with (string). There is no getter for it in this group, so its
        /// source is whatever object the caller passes in.
        /// </summary>
        internal static void SetTraverseOperator(object a, object b)
        {
            ((Dom.Tps.Applications.TPSTraverseApplication)a).Operator = (string)b;
        }

        internal static bool IsApplicationStartDateTimeSpecified(object a)
        {
            return ((HeXml.V15.ApplicationType)a).ApplicationStartDateTimeSpecified;
        }

        /// <summary>
        /// When IsApplicationStartDateTimeSpecified is false, this returns DateTime.MinValue.
        /// Storing that value would record a meaningless timestamp.
        /// </summary>
        internal static DateTime GetApplicationStartDateTime(object a)
        {
            return ((HeXml.V15.ApplicationType)a).ApplicationStartDateTime;
        }

        internal static void SetApplicationDateTime(object a, DateTime b)
        {
            ((Dom.ApplicationEntity)a).DateTime = b;
        }

        internal static bool IsTravClosedTotalDistSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedTotalDistSpecified;
        }

        internal static double GetTravClosedTotalDist(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedTotalDist;
        }

        internal static void SetTraverseTotalDistance(object a, double b)
        {
            ((Dom.Tps.Applications.TPSTraverseApplication)a).TotalDistance = b;
        }

        /// <summary>
        /// This returns object, which SetAdjustmentMethod and SetAngleBalanceMethod then cast to
        /// TPSTraverseParameter. The settings argument must be a TPSSettings instance.
        /// </summary>
        internal static object CreateTraverseParameterFromSettings(object a)
        {
            return Dom.Persistence.Settings.TPSSettings.CreateTraverseParameter((Dom.Persistence.Settings.TPSSettings)a);
        }

        internal static object GetTravHzAdjustMethod(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravHzAdjustMethod;
        }

        /// <summary>
        /// The method text is cast to string before Conversion.ParseTraverseMethod. A non-string
        /// value throws here; how null or unknown text maps is decided by the parser.
        /// </summary>
        internal static Dom.Tps.Applications.TPSTraverseAdjustmentMethod ParseTraverseAdjustmentMethod(object a)
        {
            return Conversion.ParseTraverseMethod((string)a);
        }

        internal static void SetAdjustmentMethod(object a, Dom.Tps.Applications.TPSTraverseAdjustmentMethod b)
        {
            ((Dom.Tps.Applications.TPSTraverseParameter)a).AdjustmentMethod = b;
        }

        internal static object GetTravAnglAdjustMethod(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAnglAdjustMethod;
        }

        /// <summary>
        /// This is the angle balance counterpart of ParseTraverseAdjustmentMethod and has the same
        /// string-cast rule.
        /// </summary>
        internal static Dom.Tps.Applications.TPSTraverseBalanceMethod ParseTraverseAngleBalanceMethod(object a)
        {
            return Conversion.ParseTraverseBalanceMethod((string)a);
        }

        internal static void SetAngleBalanceMethod(object a, Dom.Tps.Applications.TPSTraverseBalanceMethod b)
        {
            ((Dom.Tps.Applications.TPSTraverseParameter)a).AngleBalanceMethod = b;
        }

        internal static object GetTravVertAdjustMethod(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravVertAdjustMethod;
        }

        internal static bool IsTravClosedSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedSpecified;
        }

        /// <summary>
        /// An absent TravClosed flag reads as false, which looks like an open traverse. Only trust
        /// this value when IsTravClosedSpecified is true.
        /// </summary>
        internal static bool GetTravClosed(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosed;
        }

        /// <summary>
        /// This reads from the already built TPSTraverseResult, not from the file. Any value
        /// derived from it depends on LengthOfError having been set before the call.
        /// </summary>
        internal static double GetLengthOfError(object a)
        {
            return ((Dom.Tps.Applications.TPSTraverseResult)a).LengthOfError;
        }

        internal static double GetDirectionOfError(object a)
        {
            return ((Dom.Tps.Applications.TPSTraverseResult)a).DirectionOfError;
        }

        internal static void SetLengthError(object a, double b)
        {
            ((Dom.Tps.Applications.TPSTraverseResult)a).LengthError = b;
        }

        /// <summary>
        /// System.Math.Sin takes radians. For example, Sine(Math.PI / 6) is 0.5, while passing 30
        /// (degrees) gives about -0.988. Any angle in degrees or gon must be converted before this
        /// call.
        /// </summary>
        internal static double Sine(double a)
        {
            return System.Math.Sin(a);
        }

        internal static void SetCrossError(object a, double b)
        {
            ((Dom.Tps.Applications.TPSTraverseResult)a).CrossError = b;
        }

        /// <summary>
        /// This compares ordinally and is case sensitive. Two nulls compare equal, null against a
        /// string compares unequal, and "A" against "a" is false. Both arguments must be strings or
        /// null, or the casts throw.
        /// </summary>
        internal static bool StringEquals(object a, object b)
        {
            return System.String.Equals((string)a, (string)b);
        }

        internal static bool IsTrav2DHlmrtRotAngleSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).Trav2DHlmrtRotAngleSpecified;
        }

        /// <summary>
        /// Like the other Helmert values, the rotation angle reads as 0.0 when absent. The caller
        /// should check IsTrav2DHlmrtRotAngleSpecified first.
        /// </summary>
        internal static double GetTrav2DHlmrtRotAngle(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).Trav2DHlmrtRotAngle;
        }

        /// <summary>
        /// The north shift has no Specified check among these helpers, so an absent shift reads as
        /// 0.0.
        /// </summary>
        internal static double GetTrav2DHlmrtNorthShft(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).Trav2DHlmrtNorthShft;
        }

        internal static bool IsTrav2DHlmrtScaleFactSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).Trav2DHlmrtScaleFactSpecified;
        }

        /// <summary>
        /// An absent scale factor reads as 0.0, not 1.0. Applying an unchecked value would scale
        /// every distance to zero.
        /// </summary>
        internal static double GetTrav2DHlmrtScaleFact(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).Trav2DHlmrtScaleFact;
        }

        internal static void SetScaleFactor(object a, double b)
        {
            ((Dom.Tps.Applications.TPSTraverseResult)a).ScaleFactor = b;
        }

        /// <summary>
        /// The transformation must implement IHelmert2D. Null is stored as no transformation.
        /// </summary>
        internal static void SetTransformation(object a, object b)
        {
            ((Dom.Tps.Applications.TPSTraverseResult)a).Transformation = (Dom.CoordinateSystems.Transformations.IHelmert2D)b;
        }

        internal static object GetCorrectionUniqueId(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCorrection)a).uniqueID;
        }

        internal static object GetTargetPntRef(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyInstrumentSetupRawObservation)a).targetPntRef;
        }

        /// <summary>
        /// This calls NLog's Info overload with a format provider, a message template and one
        /// string argument. The template's placeholders must match that single argument.
        /// </summary>
        internal static void LogInfo(object a, object b, object c, object d)
        {
            ((Logger)a).Info((IFormatProvider)b, (String)c, (String)d);
        }

        /// <summary>
        /// The result is returned as object. It can be compared with the ids from GetTargetPntRef
        /// or GetInstrumentSetupUniqueId through StringEquals only if it is a string or null.
        /// </summary>
        internal static object GetTargetTechnicalPoint(object a)
        {
            return Dom.MeasurementExtensions.TargetTechnicalPoint((Dom.IMeasurement)a);
        }

        internal static object GetInstrumentSetupUniqueId(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyInstrumentSetup)a).uniqueID;
        }

        internal static bool IsTravClosedAngMiscSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedAngMiscSpecified;
        }

        /// <summary>
        /// This is copied as read; any angle unit conversion is the caller's responsibility before
        /// SetAngularMisclosure.
        /// </summary>
        internal static double GetTravClosedAngMisc(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedAngMisc;
        }

        internal static void SetAngularMisclosure(object a, double b)
        {
            ((Dom.Tps.Applications.TPSTraverseResult)a).AngularMisclosure = b;
        }

        internal static void SetDirectionOfError(object a, double b)
        {
            ((Dom.Tps.Applications.TPSTraverseResult)a).DirectionOfError = b;
        }

        /// <summary>
        /// The length error flag is checked here, but the length itself may instead be derived from
        /// the result object through GetLengthOfError.
        /// </summary>
        internal static bool IsTravClosedLengthErrorSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedLengthErrorSpecified;
        }

        internal static bool IsTravClosedEastErrorSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedEastErrorSpecified;
        }

        internal static double GetTravClosedEastError(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedEastError;
        }

#if OTHER_VERSION // another version of SetEastError; the fuller one is built from HeXml15FileImport.TraverseAndPointAccessors.cs
        internal static void SetEastError(object a, double b)
        {
            ((Dom.Tps.Applications.TPSTraverseResult)a).EastError = b;
        }
#endif

        internal static bool IsTravClosedNorthErrorSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedNorthErrorSpecified;
        }

#if OTHER_VERSION // another version of SetNorthError; the fuller one is built from HeXml15FileImport.TraverseAndPointAccessors.cs
        internal static void SetNorthError(object a, double b)
        {
            ((Dom.Tps.Applications.TPSTraverseResult)a).NorthError = b;
        }
#endif

        internal static bool IsTravClosedHeightErrorSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedHeightErrorSpecified;
        }

        internal static double GetTravClosedHeightError(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedHeightError;
        }

#if OTHER_VERSION // another version of SetHeightError; the fuller one is built from HeXml15FileImport.TraverseAndPointAccessors.cs
        internal static void SetHeightError(object a, double b)
        {
            ((Dom.Tps.Applications.TPSTraverseResult)a).HeightError = b;
        }
#endif

        /// <summary>
        /// The accuracy comes back as object, not double, while SetAccuracy1D takes a double. The
        /// caller must convert it and decide how to handle a missing value.
        /// </summary>
        internal static object GetTravClosed1DAcc(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosed1DAcc;
        }

#if OTHER_VERSION // another version of SetAccuracy1D; the fuller one is built from HeXml15FileImport.TraverseAndPointAccessors.cs
        internal static void SetAccuracy1D(object a, double b)
        {
            ((Dom.Tps.Applications.TPSTraverseResult)a).Accuracy1D = b;
        }
#endif

        /// <summary>
        /// This is the 2D counterpart of GetTravClosed1DAcc and has the same object-to-double
        /// conversion requirement.
        /// </summary>
        internal static object GetTravClosed2DAcc(object a)
        {
            return ((HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosed2DAcc;
        }

#if OTHER_VERSION // another version of SetAccuracy2D; the fuller one is built from HeXml15FileImport.TraverseAndPointAccessors.cs
        internal static void SetAccuracy2D(object a, double b)
        {
            ((Dom.Tps.Applications.TPSTraverseResult)a).Accuracy2D = b;
        }
#endif

        /// <summary>
        /// The reference radius has no Specified flag here. An absent value arrives as 0.0 and is
        /// copied as is.
        /// </summary>
        internal static double GetReferenceRadius(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCorrection)a).referenceRadius;
        }

        internal static void SetReferenceRadius(object a, double b)
        {
            ((Dom.Tps.ITPSCorrection)a).ReferenceRadius = b;
        }

        internal static bool IsOffsetCentralMeridianSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCorrection)a).offsetCentralMeridianSpecified;
        }

        internal static void SetOffsetCentralMeridian(object a, double b)
        {
            ((Dom.Tps.ITPSCorrection)a).OffsetCentralMeridian = b;
        }

        internal static bool IsScaleFactorCentralMeridianSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCorrection)a).scaleFactorCentralMeridianSpecified;
        }

        /// <summary>
        /// An absent central meridian scale factor reads as 0.0, so check
        /// IsScaleFactorCentralMeridianSpecified before using it.
        /// </summary>
        internal static double GetScaleFactorCentralMeridian(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCorrection)a).scaleFactorCentralMeridian;
        }

        internal static bool IsDryTemperatureSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCorrection)a).dryTemperatureSpecified;
        }

        internal static double GetDryTemperature(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCorrection)a).dryTemperature;
        }

        /// <summary>
        /// The unit passed in decides the conversion done by ToTemperature. Dry and wet
        /// temperatures must go through this with the same unit so the two stay comparable.
        /// </summary>
        internal static double ConvertTemperature(double a, Alrinor.Sprout.Math.Units.TemperatureUnit b)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToTemperature(a, b);
        }

        internal static void SetDryTemperature(object a, double b)
        {
            ((Dom.Tps.ITPSCorrection)a).DryTemperature = b;
        }

        internal static bool IsWetTemperatureSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCorrection)a).wetTemperatureSpecified;
        }

        internal static double GetWetTemperature(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCorrection)a).wetTemperature;
        }

        /// <summary>
        /// Pressure is returned without unit conversion. An absent value reads as 0.0, which is not
        /// a physically meaningful pressure, so check this flag first.
        /// </summary>
        internal static bool IsPressureSpecified(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCorrection)a).pressureSpecified;
        }

        internal static double GetPressure(object a)
        {
            return ((HeXml.V15.HexagonLandXMLSurveyTPSCorrection)a).pressure;
        }
    }
}
