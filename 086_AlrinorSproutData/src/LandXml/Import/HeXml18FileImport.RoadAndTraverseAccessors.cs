using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml18FileImport : LandXml12FileImport
	{
		internal static double GetCentreLineTangent(object source)
		{
			// Every accessor here takes an untyped object and casts it straight to one generated
			// V18 file type, so a source of any other type throws InvalidCastException instead of
			// returning a default.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRCentreLineTangent;
		}

		/// <summary>
		/// Setters cast the target to the stakeout road result interface, so any object that
		/// implements it can be filled, not only one concrete class.
		/// </summary>
		internal static void SetCenterlineTangent(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).CenterlineTangent = value;
		}

		internal static SegmentKind ConvertSegmentKind(object source)
		{
			// The direct string cast lets a null attribute through to ToSegmentKind unchanged, but
			// a boxed non-string value throws here.
			return LandXml12FileImport.ToSegmentKind((string)source);
		}

		internal static void SetCenterlineType(object target, SegmentKind value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).CenterlineType = value;
		}

		internal static void SetChainageIncrement(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).ChainageIncrement = value;
		}

		internal static bool IsCurrentChainageSpecified(object source)
		{
			// This follows the System.Xml serialization convention for optional values. The paired
			// value holds the type default, 0 for a double, whenever the flag is false, so check
			// the flag before reading the value.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRCurrentChainageSpecified;
		}

		internal static double GetCurrentChainage(object source)
		{
			// This returns the stored value whether or not RRCurrentChainageSpecified is set. An
			// absent chainage and a real chainage of 0 both read as 0.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRCurrentChainage;
		}

		internal static void SetCurrentChainage(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).CurrentChainage = value;
		}

		internal static double GetCurrentDesignEasting(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRCurrentDesignEasting;
		}

		internal static bool IsCurrentDesignEastingSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRCurrentDesignEastingSpecified;
		}

		internal static bool IsCurrentDesignNorthSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRCurrentDesignNorthSpecified;
		}

		internal static double GetCurrentDesignHeight(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRCurrentDesignHeight;
		}

		internal static bool IsCurrentDesignHeightSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRCurrentDesignHeightSpecified;
		}

		/// <summary>
		/// The value is cast to IPosition, so any position type can be passed in. A null reference
		/// passes the cast and clears the design position.
		/// </summary>
		internal static void SetCurrentDesignPosition(object target, object value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).CurrentDesignPosition = (IPosition)value;
		}

		internal static bool IsStakeDefinedChainageSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRStakeDefinedChainageSpecified;
		}

		internal static double GetStakeDefinedChainage(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRStakeDefinedChainage;
		}

		internal static void SetDefinedChainage(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).DefinedChainage = value;
		}

		internal static bool IsVerticalAlignmentSquareOffsetSpecified(object source)
		{
			// This reads from the road node type of the results tree rather than the shared
			// RoadRunnerCommon type, so it needs the road element itself as its source.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadVerticalAlignmentSquareOffsetSpecified;
		}

		internal static double GetVerticalAlignmentSquareOffset(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadVerticalAlignmentSquareOffset;
		}

		internal static void SetVerticalAlignmentOffset(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).VerticalAlignmentOffset = value;
		}

		internal static double GetLengthVerticalAlignment(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadLengthVerticalAlignment;
		}

		internal static void SetLengthOnVerticalAlignment(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).LengthOnVerticalAlignment = value;
		}

		internal static bool IsRoadActualHeightSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadActualHeightSpecified;
		}

		internal static double GetRoadActualHeight(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadActualHeight;
		}

		internal static void SetHeightAtEndOfVerticalAlignment(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).HeightAtEndOfVerticalAlignment = value;
		}

		internal static void SetDeltaHeightCenterline(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).DeltaHeightCenterline = value;
		}

		/// <summary>
		/// Only the specified flag for the nearest tangent point is read from the file here. The
		/// value read next is the vertical tangent point, while the setter after it writes the
		/// horizontal one, so keep these three separate when pairing getters with setters.
		/// </summary>
		internal static bool IsNearestTangentPointSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRNearestTangentPointSpecified;
		}

		internal static void SetDeltaChainageToHorizontalTangentPoint(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).DeltaChainageToHorizontalTangentPoint = value;
		}

		internal static double GetNearestVerticalTangentPoint(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRNearestVerticalTangentPoint;
		}

		internal static bool IsSquareSlopeDistSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadSquareSlopeDistSpecified;
		}

		internal static void SetPerpendicularSlopeDistance(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).PerpendicularSlopeDistance = value;
		}

		internal static bool IsStakeCheckOffsetSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRStakeCheckOffsetSpecified;
		}

		internal static double GetStakeCheckOffset(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRStakeCheckOffset;
		}

		internal static void SetHorizontalOffsetReferenceFeature(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).HorizontalOffsetReferenceFeature = value;
		}

		internal static bool IsStakeCheckHeightDiffSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRStakeCheckHeightDiffSpecified;
		}

		internal static double GetStakeCheckHeightDiff(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRStakeCheckHeightDiff;
		}

		internal static bool IsActualAngleToAlignmentSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadActualAngletoAlignmentSpecified;
		}

		internal static void SetActualOffsetAngleToAlignment(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).ActualOffsetAngletoAlignment = value;
		}

		internal static bool IsDefinedAngleToAlignmentSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).RoadDefinedAngleToAlignmentSpecified;
		}

		internal static void SetDefinedOffsetAngleToAlignment(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).DefinedOffsetAngletoAlignment = value;
		}

		internal static object GetOffsetDirectionMethod(object source)
		{
			// This returns object rather than string, so ConvertOffsetDirectionKind does the
			// string cast. A null attribute reaches ToOffSetDirectionKind as null.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RROffsetDirectionMethod;
		}

		internal static OffsetDirectionKind ConvertOffsetDirectionKind(object source)
		{
			// A non-string argument throws InvalidCastException before any parsing happens.
			return LandXml12FileImport.ToOffSetDirectionKind((string)source);
		}

		internal static bool IsDtmHeight2ndLayerSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRDTMHeight2ndLayerSpecified;
		}

		internal static bool IsDtmFlowRatio2ndLayerSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRDTMFlowRatio2ndLayerSpecified;
		}

		internal static object GetDtm2ndLayerName(object source)
		{
			// The layer name is returned untyped and may be null. The matching setter passes null
			// through as an unset name.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRDTM2ndLayerName;
		}

		internal static double GetDtmHeight2ndLayer(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRDTMHeight2ndLayer;
		}

		/// <summary>
		/// The DTM setters cast to the concrete RoadReferenceDTMSurveyResult class, not to an
		/// interface. Any other implementation of the DTM result interface throws here, even though
		/// SetExtraDtm accepts one.
		/// </summary>
		internal static void SetDtmHeight(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.RoadReferenceDTMSurveyResult)target).DTMHeight = value;
		}

		internal static bool IsDtmHeightDiff2ndLayerSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRDTMHeightDiff2ndLayerSpecified;
		}

		internal static double GetDtmHeightDiff2ndLayer(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRDTMHeightDiff2ndLayer;
		}

		internal static void SetDeltaHeightDtm(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.RoadReferenceDTMSurveyResult)target).DeltaHeightDTM = value;
		}

		internal static void SetDtmFlowDirection(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.RoadReferenceDTMSurveyResult)target).FlowDirection = value;
		}

		internal static double GetDtmFlowRatio2ndLayer(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRDTMFlowRatio2ndLayer;
		}

		internal static void SetDtmFlowRatio(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.RoadReferenceDTMSurveyResult)target).FlowRatio = value;
		}

		/// <summary>
		/// ExtraDTM accepts any IRoadReferenceDTMSurveyResult, but objects filled by the DTM
		/// setters above must be the concrete class.
		/// </summary>
		internal static void SetExtraDtm(object target, object value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).ExtraDTM = (IRoadReferenceDTMSurveyResult)value;
		}

		internal static bool IsSecondLineChainageSpecified(object source)
		{
			// The second-line values come from the road node type and are copied into a separate
			// reference line result, which SetExtraLine then attaches.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).Road2ndLineChainageSpecified;
		}

		internal static bool IsSecondLineActualHzOffsetSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).Road2ndLineActualHzOffsetSpecified;
		}

		internal static bool IsSecondLineDefinedVertOffsetSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).Road2ndLineDefinedVertOffsetSpecified;
		}

		internal static bool IsSecondLineDefinedHzOffsetSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).Road2ndLineDefinedHzOffsetSpecified;
		}

		/// <summary>
		/// The name arrives untyped. A string or null is stored as is, and any other type throws
		/// InvalidCastException.
		/// </summary>
		internal static void SetReferenceLineName(object target, object value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.RoadReferenceLinmiviLorResult)target).Name = (string)value;
		}

		internal static double GetSecondLineChainage(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).Road2ndLineChainage;
		}

		internal static double GetSecondLineActualHzOffset(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).Road2ndLineActualHzOffset;
		}

		/// <summary>
		/// Like the DTM setters, the reference line setters require the concrete
		/// RoadReferenceLinmiviLorResult class.
		/// </summary>
		internal static void SetReferenceLineActualHorizontalOffset(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.RoadReferenceLinmiviLorResult)target).ActualHorizontalOffset = value;
		}

		internal static bool IsSecondLineActualVertOffsetSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).Road2ndLineActualVertOffsetSpecified;
		}

		internal static double GetSecondLineActualVertOffset(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).Road2ndLineActualVertOffset;
		}

		internal static void SetReferenceLineActualVerticalOffset(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.RoadReferenceLinmiviLorResult)target).ActualVerticalOffset = value;
		}

		internal static double GetSecondLineDefinedHzOffset(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).Road2ndLineDefinedHzOffset;
		}

		internal static void SetReferenceLineDefinedHorizontalOffset(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.RoadReferenceLinmiviLorResult)target).DefinedHorizontalOffset = value;
		}

		internal static double GetSecondLineDefinedVertOffset(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)source).Road2ndLineDefinedVertOffset;
		}

		internal static void SetReferenceLineDefinedVerticalOffset(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.RoadReferenceLinmiviLorResult)target).DefinedVerticalOffset = value;
		}

		/// <summary>
		/// The reference line result is attached through its interface, so it should be filled
		/// before or after attaching, through the same object.
		/// </summary>
		internal static void SetExtraLine(object target, object value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)target).ExtraLine = (IRoadReferenceLinmiviLorResult)value;
		}

		internal static bool IsRefLineChainageSpecified(object source)
		{
			// Reference line values come from RefLineCommon, a different source type than the road
			// values above. Mixing up the source objects fails at the cast.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RefLineCommon)source).RefLineChainageSpecified;
		}

		internal static double GetRefLineChainage(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RefLineCommon)source).RefLineChainage;
		}

		internal static void SetPointParameterChainage(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutPointParameter)target).Chainage = value;
		}

		internal static bool IsRefLineHtOffsetSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RefLineCommon)source).RefLineHtOffsetSpecified;
		}

		internal static double GetRefLineHtOffset(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RefLineCommon)source).RefLineHtOffset;
		}

		internal static void SetPointParameterHeightOffset(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutPointParameter)target).HeightOffset = value;
		}

		internal static bool IsRefLineOffsetSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RefLineCommon)source).RefLineOffsetSpecified;
		}

		/// <summary>
		/// The offset value is supplied by the caller. Only its specified flag is read in this
		/// part.
		/// </summary>
		internal static void SetPointParameterOffset(object target, double value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutPointParameter)target).Offset = value;
		}

		internal static void SetRoadJobName(object target, object value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter)target).RoadJobName = (string)value;
		}

#if OTHER_VERSION // another version of GetLayerName; the fuller one is built from HeXml18FileImport.ImageAlignmentAndLevelAccessors.cs
		internal static object GetLayerName(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.RoadRunnerCommon)source).RRLayerName;
		}
#endif

		internal static void SetRoadElementName(object target, object value)
		{
			((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter)target).RoadElementName = (string)value;
		}

		internal static void SetTraverseId(object target, object value)
		{
			((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)target).TraverseId = (string)value;
		}

		internal static object GetTraverseObserver(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravObserver;
		}

		internal static void SetTraverseOperator(object target, object value)
		{
			((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)target).Operator = (string)value;
		}

		internal static System.DateTime GetApplicationStartDateTime(object source)
		{
			// DateTime is a value type, so an absent start time reads as DateTime.MinValue rather
			// than null.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.ApplicationType)source).ApplicationStartDateTime;
		}

		internal static void SetApplicationDateTime(object target, System.DateTime value)
		{
			((ApplicationEntity)target).DateTime = value;
		}

		internal static bool IsTraverseClosedTotalDistSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosedTotalDistSpecified;
		}

		internal static double GetTraverseClosedTotalDist(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosedTotalDist;
		}

		internal static object CreateTraverseParameterFromSettings(object settings)
		{
			// This builds a fresh traverse parameter from the current TPS settings. File values
			// are applied afterwards, so they override the settings defaults.
			return TPSSettings.CreateTraverseParameter((TPSSettings)settings);
		}

		internal static object GetTraverseHzAdjustMethod(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravHzAdjustMethod;
		}

		internal static TPSTraverseAdjustmentMethod ToTraverseAdjustmentMethod(object source)
		{
			// The adjustment method is parsed from the raw string. Since GetTraverseHzAdjustMethod
			// returns object, a null attribute reaches the parser as null.
			return Conversion.ParseTraverseMethod((string)source);
		}

		internal static TPSTraverseBalanceMethod ToTraverseBalanceMethod(object source)
		{
			return Conversion.ParseTraverseBalanceMethod((string)source);
		}

		internal static void SetAngleBalanceMethod(object target, TPSTraverseBalanceMethod value)
		{
			((TPSTraverseParameter)target).AngleBalanceMethod = value;
		}

		internal static bool IsTraverseClosedSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosedSpecified;
		}

		internal static bool IsTraverseClosed(object source)
		{
			// This value reads false when TravClosedSpecified is false, so "not stated" and "not
			// closed" look the same unless the flag is checked.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosed;
		}

		internal static double GetTraverseLengthOfError(object source)
		{
			// This reads from the imported traverse result model, not from the file. The result
			// must already hold the length of error when this runs.
			return ((TPSTraverseResult)source).LengthOfError;
		}

		internal static double GetTraverseDirectionOfError(object source)
		{
			// This also reads the model's direction of error, so it depends on SetDirectionOfError
			// having run first.
			return ((TPSTraverseResult)source).DirectionOfError;
		}

		internal static bool IsHelmertRotationAngleSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).Trav2DHlmrtRotAngleSpecified;
		}

		internal static double GetHelmertRotationAngle(object source)
		{
			// The Helmert rotation, shifts and scale feed the 2D transformation and scale factor
			// set below. Without their specified flags these values are 0, and a scale of 0 is not
			// neutral.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).Trav2DHlmrtRotAngle;
		}

		internal static bool IsHelmertEastShiftSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).Trav2DHlmrtEastShftSpecified;
		}

		internal static bool IsHelmertNorthShiftSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).Trav2DHlmrtNorthShftSpecified;
		}

		internal static bool IsHelmertScaleFactorSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).Trav2DHlmrtScaleFactSpecified;
		}

		internal static double GetHelmertScaleFactor(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).Trav2DHlmrtScaleFact;
		}

		internal static void SetTraverseScaleFactor(object target, double value)
		{
			((TPSTraverseResult)target).ScaleFactor = value;
		}

		/// <summary>
		/// The value is cast to IHelmert2D. A null reference passes the cast and leaves the result
		/// without a transformation.
		/// </summary>
		internal static void SetTraverseTransformation(object target, object value)
		{
			((TPSTraverseResult)target).Transformation = (IHelmert2D)value;
		}

		internal static object GetCorrectionUniqueId(object source)
		{
			// The unique ID is returned untyped so it can be used as a lookup key for matching
			// corrections and setups. It may be null when the attribute is absent.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)source).uniqueID;
		}

		internal static object GetTargetPointReference(object source)
		{
			// The target point reference is returned untyped and may be null for an observation
			// without a target.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation)source).targetPntRef;
		}

		internal static object GetInstrumentSetupUniqueId(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetup)source).uniqueID;
		}

		internal static bool IsTraverseClosedAngMiscSpecified(object source)
		{
			// The misclosure and error setters write through ITPSTraverseResult, while
			// SetTraverseScaleFactor and SetTraverseTransformation need the concrete
			// TPSTraverseResult.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosedAngMiscSpecified;
		}

		internal static void SetAngularMisclosure(object target, double value)
		{
			((ITPSTraverseResult)target).AngularMisclosure = value;
		}

		internal static bool IsTraverseClosedDirectionErrorSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosedDircErrorSpecified;
		}

		internal static void SetDirectionOfError(object target, double value)
		{
			((ITPSTraverseResult)target).DirectionOfError = value;
		}

		internal static bool IsTraverseClosedLengthErrorSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosedLengthErrorSpecified;
		}

		internal static double GetTraverseClosedLengthError(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosedLengthError;
		}

		internal static void SetLengthOfError(object target, double value)
		{
			((ITPSTraverseResult)target).LengthOfError = value;
		}

		internal static bool IsTraverseClosedEastErrorSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosedEastErrorSpecified;
		}

		internal static void SetEastError(object target, double value)
		{
			((ITPSTraverseResult)target).EastError = value;
		}

		internal static bool IsTraverseClosedNorthErrorSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosedNorthErrorSpecified;
		}

		internal static double GetTraverseClosedNorthError(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosedNorthError;
		}

		internal static void SetNorthError(object target, double value)
		{
			((ITPSTraverseResult)target).NorthError = value;
		}

		internal static bool IsTraverseClosedHeightErrorSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosedHeightErrorSpecified;
		}

		internal static double GetTraverseClosedHeightError(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosedHeightError;
		}

		internal static object GetTraverseClosed1DAccuracy(object source)
		{
			// The 1D accuracy is returned as object. SetAccuracy1D takes a double, so the caller
			// must convert it, and a null or non-numeric value fails there.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosed1DAcc;
		}

		internal static void SetAccuracy1D(object target, double value)
		{
			((ITPSTraverseResult)target).Accuracy1D = value;
		}

		internal static object GetTraverseClosed2DAccuracy(object source)
		{
			// The 2D accuracy is untyped like the 1D one and needs the same conversion before it
			// is used.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)source).TravClosed2DAcc;
		}

		internal static double GetCorrectionReferenceRadius(object source)
		{
			// The reference radius is read with no specified flag, so it is always copied. A
			// missing attribute becomes 0.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)source).referenceRadius;
		}

		internal static void SetCorrectionReferenceRadius(object target, double value)
		{
			((ITPSCorrection)target).ReferenceRadius = value;
		}

		/// <summary>
		/// The offset to the central meridian is written here, but no getter for it appears with
		/// this setter, so the caller provides the value.
		/// </summary>
		internal static void SetCorrectionOffsetCentralMeridian(object target, double value)
		{
			((ITPSCorrection)target).OffsetCentralMeridian = value;
		}

		internal static bool IsScaleFactorCentralMeridianSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)source).scaleFactorCentralMeridianSpecified;
		}

		internal static double GetScaleFactorCentralMeridian(object source)
		{
			// Without scaleFactorCentralMeridianSpecified this reads 0, which would zero out any
			// scale correction if it were copied unchecked.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)source).scaleFactorCentralMeridian;
		}

		internal static void SetCorrectionScaleFactorCentralMeridian(object target, double value)
		{
			((ITPSCorrection)target).ScaleFactorCentralMeridian = value;
		}

		internal static bool IsDryTemperatureSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)source).dryTemperatureSpecified;
		}

		internal static double GetDryTemperature(object source)
		{
			// The dry temperature has no setter alongside it, unlike the wet temperature, so the
			// caller must route it.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)source).dryTemperature;
		}

		internal static bool IsWetTemperatureSpecified(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)source).wetTemperatureSpecified;
		}

		internal static double GetWetTemperature(object source)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)source).wetTemperature;
		}

		internal static void SetCorrectionWetTemperature(object target, double value)
		{
			((ITPSCorrection)target).WetTemperature = value;
		}

		internal static bool IsPressureSpecified(object source)
		{
			// Pressure has only a specified flag here. Its value and setter are handled by the
			// caller.
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)source).pressureSpecified;
		}
	}
}
