/*
 * Gives untyped access to survey domain objects and to the V17 HeXML result classes, so that
 * export code can read a value from one side and write it to the other. Every method takes its
 * target as object, casts it to one concrete class or interface, and reads or writes one member or
 * forwards to one conversion. A wrong type throws InvalidCastException, and a null target throws
 * NullReferenceException when the member is used. The methods share no state, and nothing here
 * enforces call order. A typical chain reads a domain value, converts it by unit or to text, and
 * then stores it together with its matching Specified flag.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
using HexagonLandXMLApplicationResultsApplicationTraverse = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationTraverse;
using HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	internal sealed partial class HeXml17FileExport : LandXml12FileExport
	{
		/// <summary>
		/// The cast accepts only the multiple-backsight results class, so this method and
		/// SetResectionCalcScale cannot be swapped even though both set a calcScale field.
		/// </summary>
		internal static void SetMultipleBacksightCalcScale(object a, double value)
		{
			((HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).calcScale = value;
		}

		/// <summary>
		/// The setup application is reached through ITPSSetupApplication, which is the same
		/// interface the Sd and method getters below use on the same object.
		/// </summary>
		internal static Dom.Tps.Applications.SetupCalculationOptions GetSetupCalculationOptions(object a)
		{
			return ((ITPSSetupApplication)a).SetupCalculationOptions;
		}

		internal static void SetMultipleBacksightUseHeightTransfer(object a, bool value)
		{
			((HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).useHgtTransfer = value;
		}

		/// <summary>
		/// Because b is cast to string, it must be a string or null; a boxed double throws, so the
		/// caller turns a number such as 0.0021 into text before calling.
		/// </summary>
		internal static void SetHeightResultsStdDevHeight(object a, object b)
		{
			((HeightResultsType)a).stdDevHgt = (string)b;
		}

		internal static void SetHeightResultsCalcHeight(object a, object b)
		{
			((HeightResultsType)a).calcHgt = (string)b;
		}

		/// <summary>
		/// A null b passes the cast and leaves HeightResults null.
		/// </summary>
		internal static void SetMultipleBacksightHeightResults(object a, object b)
		{
			((HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).HeightResults = (HeightResultsType)b;
		}

		/// <summary>
		/// The value is returned as a raw double; any unit handling is left to the caller.
		/// </summary>
		internal static double GetSetupSdHorizontalAngle(object a)
		{
			return ((ITPSSetupApplication)a).SdHorizontalAngle;
		}

		internal static void SetOrientationStdDevHz(object a, double value)
		{
			((OrientationResultsType)a).stdDevHzOrientation = value;
		}

		internal static void SetMultipleBacksightOrientationResults(object a, object b)
		{
			((HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).OrientationResults = (OrientationResultsType)b;
		}

		/// <summary>
		/// The array cast needs a real BacksightResultsType array, so a List has to be turned into
		/// an array with ToArray first or the call throws.
		/// </summary>
		internal static void SetMultipleBacksightBacksightResults(object a, object b)
		{
			((HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).BacksightResults = (BacksightResultsType[])b;
		}

		/// <summary>
		/// Same field name as SetMultipleBacksightCalcScale, but this one casts to the resection
		/// results class.
		/// </summary>
		internal static void SetResectionCalcScale(object a, double value)
		{
			((HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).calcScale = value;
		}

		internal static void SetResectionScaleUsed(object a, bool value)
		{
			((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).scaleUsed = value;
		}

		internal static void SetResectionHeightResults(object a, object b)
		{
			((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).HeightResults = (HeightResultsType)b;
		}

		internal static void SetResectionOrientationResults(object a, object b)
		{
			((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).OrientationResults = (OrientationResultsType)b;
		}

		/// <summary>
		/// SdNorthing and SdEasting come back as doubles, while the StationResults deviation
		/// setters below take strings, so the caller formats in between.
		/// </summary>
		internal static double GetSetupSdNorthing(object a)
		{
			return ((ITPSSetupApplication)a).SdNorthing;
		}

		internal static double GetSetupSdEasting(object a)
		{
			return ((ITPSSetupApplication)a).SdEasting;
		}

		/// <summary>
		/// Attaches a StationResultsType that the stdDev setters below fill;
		/// GetResectionStationResults reads the same reference back.
		/// </summary>
		internal static void SetResectionStationResults(object a, object b)
		{
			((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).StationResults = (StationResultsType)b;
		}

		internal static void SetStationResultsStdDevNorth(object a, object b)
		{
			((StationResultsType)a).stdDevNorth = (string)b;
		}

		internal static void SetStationResultsStdDevEast(object a, object b)
		{
			((StationResultsType)a).stdDevEast = (string)b;
		}

		/// <summary>
		/// Returns whatever SetResectionStationResults last stored, or null if it was never called,
		/// typed as object so it can go straight into the StationResults setters as their target.
		/// </summary>
		internal static object GetResectionStationResults(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).StationResults;
		}

		internal static void SetStationResultsStdDevHeight(object a, object b)
		{
			((StationResultsType)a).stdDevHgt = (string)b;
		}

		/// <summary>
		/// Read from the same ITPSSetupApplication as GetSetupMethod; it can then be mapped to a
		/// ResectionType for SetResectionType.
		/// </summary>
		internal static FreeStationSolutionKind GetFreeStationSolutionKind(object a)
		{
			return ((ITPSSetupApplication)a).FreeStationSolutionKind;
		}

		internal static void SetResectionType(object a, ResectionType value)
		{
			((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a)
				.resectionType = value;
		}

		internal static TPSSetupMethod GetSetupMethod(object a)
		{
			return ((ITPSSetupApplication)a).SetupMethod;
		}

		/// <summary>
		/// Forwards to ToFreeStationHeightWeightingKind and returns its result unchanged, giving
		/// the V17 enum that SetResectionHelmertHeightMethod accepts.
		/// </summary>
		internal static HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod ToHelmertHeightMethod(
			FreeStationHeightWeightingKind freeStationHeightWeightingKind)
		{
			return ToFreeStationHeightWeightingKind(freeStationHeightWeightingKind);
		}

		internal static void SetResectionHelmertHeightMethod(
			object a,
			HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod value)
		{
			((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a)
				.helmertHgtMethod = value;
		}

		/// <summary>
		/// Item is stored without any cast on b, so either a resection results object or a
		/// multiple-backsight results object can be placed here.
		/// </summary>
		internal static void SetSetupResultItem(
			object a,
			object b)
		{
			((HeXml.V17.HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)a).Item = b;
		}

		/// <summary>
		/// DataContext supplies the application information for the current data;
		/// GetGenericApplicationInfo takes no argument and asks LandXmlFile instead.
		/// </summary>
		internal static object GetApplicationInformation(object a)
		{
			return ((DataContext)a).ApplicationInformation;
		}

		internal static object GetGenericApplicationInfo()
		{
			return LandXmlFile.GetGenericApplicationInformation();
		}

		internal static void SetApplicationName(object a, object b)
		{
			((HeXml.V17.ApplicationType)a).ApplicationName = (string)b;
		}

		internal static void SetApplicationNumber(object a, object b)
		{
			((HeXml.V17.ApplicationType)a).ApplicationNumber = (string)b;
		}

		/// <summary>
		/// Version is returned as object; if it is passed on to SetApplicationVersionNumber, it
		/// must be a string or null there.
		/// </summary>
		internal static object GetApplicationVersion(object a)
		{
			return ((ApplicationInformation)a).Version;
		}

		/// <summary>
		/// Casts to the Dom.ApplicationEntity class, while GetApplicationDateTime reads the
		/// same-named property through IApplication, so the caller picks the one that matches the
		/// object it holds.
		/// </summary>
		internal static DateTime GetApplicationEntityDateTime(object a)
		{
			return ((Dom.ApplicationEntity)a).DateTime;
		}

		/// <summary>
		/// Start and end are set separately, and either one can be fed from
		/// GetApplicationEntityDateTime or GetApplicationDateTime.
		/// </summary>
		internal static void SetApplicationStartDateTime(object a, DateTime value)
		{
			((HeXml.V17.ApplicationType)a).ApplicationStartDateTime = value;
		}

		internal static void SetApplicationEndDateTime(object a, DateTime value)
		{
			((HeXml.V17.ApplicationType)a).ApplicationEndDateTime = value;
		}

		/// <summary>
		/// The traverse setters all cast to the V17 traverse result class, and the traverse getters
		/// cast to TPSTraverseApplication or a related interface.
		/// </summary>
		internal static void SetTraverseId(object a, object b)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravID = (string)b;
		}

		internal static object GetTraverseDescription(object a)
		{
			return ((TPSTraverseApplication)a).Description;
		}

		internal static void SetTraverseDescription(object a, object b)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravDesc = (string)b;
		}

		internal static object GetTraverseOperator(object a)
		{
			return ((TPSTraverseApplication)a).Operator;
		}

		internal static void SetTraverseObserver(object a, object b)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravObserver = (string)b;
		}

		/// <summary>
		/// The setup comes from ITPSTraverseSetup and is returned untyped; it can then go to
		/// GetMetadataId to obtain an id for SetTraverseTpsSetupId.
		/// </summary>
		internal static object GetTraverseSetupInstrumentSetup(object a)
		{
			return ((ITPSTraverseSetup)a).InstrumentSetup;
		}

		/// <summary>
		/// Calls Id() on IMetadataProvider and returns its result as object; the string setters
		/// that take it next throw if it is not a string or null.
		/// </summary>
		internal static object GetMetadataId(object a)
		{
			return ((IMetadataProvider)a).Id();
		}

		internal static void SetTraverseTpsSetupId(object a, object b)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravTPSSetupID = (string)b;
		}

		internal static void SetTraverseStartStationId(object a, object b)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravStartStationID = (string)b;
		}

		internal static void SetTraverseStartAzimuthPointId(object a, object b)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravStartAzimuthPointID =
				(string)b;
		}

		internal static void SetTraverseEndStationId(object a, object b)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndStationID = (string)b;
		}

		internal static void SetTraverseEndAzimuthPointId(object a, object b)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndAzimuthPointID = (string)b;
		}

		/// <summary>
		/// A double field cannot hold null, so whether TravClosedTotalDist counts as present is
		/// carried by this separate flag, which is set to true alongside the value.
		/// </summary>
		internal static void SetTraverseClosedTotalDistSpecified(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedTotalDistSpecified = value;
		}

		internal static double GetTraverseTotalDistance(object a)
		{
			return ((TPSTraverseApplication)a).TotalDistance;
		}

		/// <summary>
		/// Delegates to the ToDistance extension on double with unit b; for example,
		/// GetTraverseTotalDistance feeds this, and the result goes to SetTraverseClosedTotalDist.
		/// </summary>
		internal static double ToDistanceInUnit(double a, LinearUnit b)
		{
			return a.ToDistance(b);
		}

		internal static void SetTraverseClosedTotalDist(object a, double value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedTotalDist = value;
		}

		internal static void SetTraverseStartAzimuthSpecified(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravStartAzimuthSpecified = value;
		}

		internal static void SetTraverseEndAzimuthSpecified(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndAzimuthSpecified = value;
		}

		/// <summary>
		/// Pairs with SetTraverseEndAzimuthSpecified, which must be set to true for the stored
		/// angle to count as present.
		/// </summary>
		internal static void SetTraverseEndAzimuth(object a, double value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndAzimuth = value;
		}

		/// <summary>
		/// Returns the parameter object untyped; GetTraverseAdjustmentMethod and
		/// GetTraverseHeightBalanceMethod cast it to ITPSTraverseParameter.
		/// </summary>
		internal static object GetTraverseParameter(object a)
		{
			return ((TPSTraverseApplication)a).Parameter;
		}

		internal static TPSTraverseAdjustmentMethod GetTraverseAdjustmentMethod(object a)
		{
			return ((ITPSTraverseParameter)a).AdjustmentMethod;
		}

		/// <summary>
		/// Picks the Conversion.ToString overload for TPSTraverseAdjustmentMethod; the resulting
		/// text goes to SetTraverseAngleAdjustMethod.
		/// </summary>
		internal static object AdjustmentMethodToString(TPSTraverseAdjustmentMethod value)
		{
			return Conversion.ToString(value);
		}

		internal static void SetTraverseAngleAdjustMethod(object a, object b)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAnglAdjustMethod = (string)b;
		}

		internal static TPSTraverseBalanceMethod GetTraverseHeightBalanceMethod(object a)
		{
			return ((ITPSTraverseParameter)a).HeightBalanceMethod;
		}

		/// <summary>
		/// Same pattern for the height balance enum; the text goes to
		/// SetTraverseVerticalAdjustMethod.
		/// </summary>
		internal static object BalanceMethodToString(TPSTraverseBalanceMethod value)
		{
			return Conversion.ToString(value);
		}

		internal static void SetTraverseVerticalAdjustMethod(object a, object b)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravVertAdjustMethod = (string)b;
		}

		internal static void SetTraverseAdjustedSpecified(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAdjustedSpecified = value;
		}

		/// <summary>
		/// The result object is returned untyped, and the closed and ended flags below are filled
		/// from it.
		/// </summary>
		internal static object GetTraverseResult(object a)
		{
			return ((TPSTraverseApplication)a).Result;
		}

		/// <summary>
		/// Even a bool needs its Specified flag, because false is also the default and would
		/// otherwise look the same as unset.
		/// </summary>
		internal static void SetTraverseClosedSpecified(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedSpecified = value;
		}

		internal static void SetTraverseClosed(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosed = value;
		}

		internal static void SetTraverseEndedSpecified(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndedSpecified = value;
		}

		internal static void SetTraverseEnded(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEnded = value;
		}

		internal static void SetTraversePointId(object a, object b)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravPointID = (string)b;
		}

		/// <summary>
		/// The mean Hz value pairs with this flag; the value comes from
		/// GetMeasurementHorizontalAngle on a measurement.
		/// </summary>
		internal static void SetTraverseAllSetsMeanHzSpecified(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a)
				.TravAllSetsMeanHzSpecified = value;
		}

		internal static double GetMeasurementHorizontalAngle(object a)
		{
			return ((ITPSMeasurement)a).HorizontalAngle;
		}

		internal static void SetTraverseAllSetsMeanHz(object a, double value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanHz = value;
		}

		/// <summary>
		/// Azimuth is a method call on ITPSMeasurement rather than a property read like
		/// HorizontalAngle, so its value is computed on each call.
		/// </summary>
		internal static double GetMeasurementAzimuth(object a)
		{
			return ((ITPSMeasurement)a).Azimuth();
		}

		internal static void SetTraverseAllSetsMeanAzimuthSpecified(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a)
				.TravAllSetsMeanAzimuthSpecified = value;
		}

		internal static void SetTraverseAllSetsMeanAzimuth(object a, double value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanAzimuth = value;
		}

		/// <summary>
		/// The vertical angle and slope distance getters read from the same ITPSMeasurement, and
		/// their values go to TravAllSetsMeanVert and TravAllSetsMeanDist.
		/// </summary>
		internal static double GetMeasurementVerticalAngle(object a)
		{
			return ((ITPSMeasurement)a).VerticalAngle;
		}

		internal static void SetTraverseAllSetsMeanVertical(object a, double value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanVert = value;
		}

		internal static double GetMeasurementSlopeDistance(object a)
		{
			return ((ITPSMeasurement)a).SlopeDistance;
		}

		internal static void SetTraverseAllSetsMeanDistance(object a, double value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanDist = value;
		}

		/// <summary>
		/// The Sd getters cast to the TPSReducedMeasurement class, not ITPSMeasurement, so a plain
		/// measurement passed here throws.
		/// </summary>
		internal static double GetReducedSdHorizontalAngle(object a)
		{
			return ((TPSReducedMeasurement)a).SdHorizontalAngle;
		}

		internal static void SetTraverseHzArcStdDevSpecified(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravHzArcStdDevSpecified = value;
		}

		internal static double GetReducedSdVerticalAngle(object a)
		{
			return ((TPSReducedMeasurement)a).SdVerticalAngle;
		}

		/// <summary>
		/// The value is a raw double, so any unit conversion must happen before this call.
		/// </summary>
		internal static void SetTraverseVerticalStdDev(object a, double value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravVStdDev = value;
		}

		internal static double GetReducedSdSlopeDistance(object a)
		{
			return ((TPSReducedMeasurement)a).SdSlopeDistance;
		}

		internal static void SetTraverseDistStdDevSpecified(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravDistStdDevSpecified = value;
		}

		/// <summary>
		/// The cast needs exactly List&lt;IMeasurement&gt;; an array or another collection type
		/// throws.
		/// </summary>
		internal static int GetMeasurementCount(object a)
		{
			return ((List<IMeasurement>)a).Count;
		}

		/// <summary>
		/// The count is an int but TravNumberSets is text, so a count of 4 must be passed as "4".
		/// </summary>
		internal static void SetTraverseNumberSets(object a, object b)
		{
			((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravNumberSets = (string)b;
		}

		/// <summary>
		/// Gets the technical point from a point survey result; its id can then go to
		/// SetRoadRunnerPointId.
		/// </summary>
		internal static object GetTechnicalPoint(object a)
		{
			return ((IPointSurveyResult)a).TechnicalPoint;
		}

		/// <summary>
		/// The RoadRunnerCommon setters all cast to that class and write its RR-prefixed fields.
		/// </summary>
		internal static void SetRoadRunnerPointId(object a, object b)
		{
			((RoadRunnerCommon)a).RRPointID = (string)b;
		}

		internal static void SetApplicationVersionNumber(object a, object b)
		{
			((HeXml.V17.ApplicationType)a).ApplicationVersionNumber = (string)b;
		}

		internal static DateTime GetApplicationDateTime(object a)
		{
			return ((IApplication)a).DateTime;
		}

		internal static void SetCentreLineGradeSpecified(object a, bool value)
		{
			((RoadRunnerCommon)a).RRCentreLineGradeSpecified = value;
		}

		/// <summary>
		/// The grade is a raw double that passes through ConvertSlopeToUnit before
		/// SetCentreLineGrade, with SetCentreLineGradeSpecified set to true.
		/// </summary>
		internal static double GetCenterlineGrade(object a)
		{
			return ((IRoadSurveyResult)a).CenterlineGrade;
		}

		/// <summary>
		/// Delegates to the ToSlopeInUnit extension on double with the target SlopeUnit.
		/// </summary>
		internal static double ConvertSlopeToUnit(double a, SlopeUnit b)
		{
			return a.ToSlopeInUnit(b);
		}

		internal static void SetCentreLineGrade(object a, double value)
		{
			((RoadRunnerCommon)a).RRCentreLineGrade = value;
		}

		/// <summary>
		/// The height goes to SetCentreLineHeight, and its Specified flag must be set to true for
		/// the value to count as present.
		/// </summary>
		internal static double GetCenterlineHeight(object a)
		{
			return ((IRoadSurveyResult)a).CenterlineHeight;
		}

		internal static void SetCentreLineHeightSpecified(object a, bool value)
		{
			((RoadRunnerCommon)a).RRCentreLineHeightSpecified = value;
		}

		internal static void SetCentreLineHeight(object a, double value)
		{
			((RoadRunnerCommon)a).RRCentreLineHeight = value;
		}

		/// <summary>
		/// The offset is a double, but RROffsetCentreLine takes a string, so the caller formats the
		/// number before SetOffsetCentreLine.
		/// </summary>
		internal static double GetCenterlineOffset(object a)
		{
			return ((IRoadSurveyResult)a).CenterlineOffset;
		}

		internal static void SetOffsetCentreLine(object a, object b)
		{
			((RoadRunnerCommon)a).RROffsetCentreLine = (string)b;
		}

		internal static double GetCenterlineRadius(object a)
		{
			return ((IRoadSurveyResult)a).CenterlineRadius;
		}

		/// <summary>
		/// The tangent value pairs with SetCentreLineTangentSpecified in the same way as the grade
		/// and the height.
		/// </summary>
		internal static double GetCenterlineTangent(object a)
		{
			return ((IRoadSurveyResult)a).CenterlineTangent;
		}

		internal static void SetCentreLineTangentSpecified(object a, bool value)
		{
			((RoadRunnerCommon)a).RRCentreLineTangentSpecified = value;
		}

		internal static void SetCentreLineTangent(object a, double value)
		{
			((RoadRunnerCommon)a).RRCentreLineTangent = value;
		}

		internal static SegmentKind GetCenterlineType(object a)
		{
			return ((IRoadSurveyResult)a).CenterlineType;
		}

		/// <summary>
		/// Forwards to ToRoadRunnerCenterlineType and returns its result as object;
		/// SetCentreLineType then needs it to be a string or null.
		/// </summary>
		internal static object ToCenterlineTypeText(SegmentKind segmentKind)
		{
			return ToRoadRunnerCenterlineType(segmentKind);
		}

		internal static void SetCentreLineType(object a, object b)
		{
			((RoadRunnerCommon)a).RRCentreLineType = (string)b;
		}

		internal static double GetChainageIncrement(object a)
		{
			return ((IRoadSurveyResult)a).ChainageIncrement;
		}

		/// <summary>
		/// This value is written directly, without a flag being set at the same call.
		/// </summary>
		internal static void SetChainageIncrement(object a, double value)
		{
			((RoadRunnerCommon)a).RRChainageIncrement = value;
		}

		internal static void SetCurrentChainageSpecified(object a, bool value)
		{
			((RoadRunnerCommon)a).RRCurrentChainageSpecified = value;
		}

		/// <summary>
		/// The current chainage is stored in a double field, so it pairs with
		/// SetCurrentChainageSpecified.
		/// </summary>
		internal static double GetCurrentChainage(object a)
		{
			return ((IRoadSurveyResult)a).CurrentChainage;
		}

		/// <summary>
		/// Returns the design position untyped; IsPositionVertical then casts it to IPosition.
		/// </summary>
		internal static object GetCurrentDesignPosition(object a)
		{
			return ((IRoadSurveyResult)a).CurrentDesignPosition;
		}

		/// <summary>
		/// Calls IsVertical() on the position and returns its answer unchanged.
		/// </summary>
		internal static bool IsPositionVertical(object a)
		{
			return ((IPosition)a).IsVertical();
		}

		internal static void SetCurrentDesignEastingSpecified(object a, bool value)
		{
			((RoadRunnerCommon)a).RRCurrentDesignEastingSpecified = value;
		}

		/// <summary>
		/// Pairs with SetCurrentDesignEastingSpecified, which must be set to true for the easting
		/// to count as present.
		/// </summary>
		internal static void SetCurrentDesignEasting(object a, double value)
		{
			((RoadRunnerCommon)a).RRCurrentDesignEasting = value;
		}

		internal static void SetCurrentDesignNorthSpecified(object a, bool value)
		{
			((RoadRunnerCommon)a).RRCurrentDesignNorthSpecified = value;
		}

		internal static void SetCurrentDesignHeightSpecified(object a, bool value)
		{
			((RoadRunnerCommon)a).RRCurrentDesignHeightSpecified = value;
		}

		/// <summary>
		/// Pairs with SetCurrentDesignHeightSpecified in the same way.
		/// </summary>
		internal static void SetCurrentDesignHeight(object a, double value)
		{
			((RoadRunnerCommon)a).RRCurrentDesignHeight = value;
		}

		internal static double GetDefinedChainage(object a)
		{
			return ((IRoadSurveyResult)a).DefinedChainage;
		}

		internal static void SetStakeDefinedChainageSpecified(object a, bool value)
		{
			((RoadRunnerCommon)a).RRStakeDefinedChainageSpecified = value;
		}

		/// <summary>
		/// Fed from GetDefinedChainage, together with SetStakeDefinedChainageSpecified.
		/// </summary>
		internal static void SetStakeDefinedChainage(object a, double value)
		{
			((RoadRunnerCommon)a).RRStakeDefinedChainage = value;
		}

		internal static double GetVerticalAlignmentOffset(object a)
		{
			return ((IRoadSurveyResult)a).VerticalAlignmentOffset;
		}

		internal static double GetLengthOnVerticalAlignment(object a)
		{
			return ((IRoadSurveyResult)a).LengthOnVerticalAlignment;
		}

		/// <summary>
		/// These setters cast to the road class, not to RoadRunnerCommon, so passing a
		/// RoadRunnerCommon object that is not that road class throws.
		/// </summary>
		internal static void SetRoadLengthVerticalAlignmentSpecified(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLengthVerticalAlignmentSpecified =
				value;
		}

		internal static void SetRoadLengthVerticalAlignment(object a, double value)
		{
			((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLengthVerticalAlignment =
				value;
		}

		internal static void SetRoadActualHeightSpecified(object a, bool value)
		{
			((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadActualHeightSpecified =
				value;
		}

		/// <summary>
		/// Its value can go to SetRoadActualHeight, paired with SetRoadActualHeightSpecified.
		/// </summary>
		internal static double GetHeightAtEndOfVerticalAlignment(object a)
		{
			return ((IRoadSurveyResult)a).HeightAtEndOfVerticalAlignment;
		}

		internal static void SetRoadActualHeight(object a, double value)
		{
			((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadActualHeight = value;
		}

		internal static double GetDeltaHeightCenterline(object a)
		{
			return ((IRoadSurveyResult)a).DeltaHeightCenterline;
		}

		/// <summary>
		/// The horizontal distance goes to SetNearestTangentPoint, with
		/// SetNearestTangentPointSpecified.
		/// </summary>
		internal static double GetDeltaChainageToHorizontalTangentPoint(object a)
		{
			return ((IRoadSurveyResult)a).DeltaChainageToHorizontalTangentPoint;
		}

		internal static void SetNearestTangentPointSpecified(object a, bool value)
		{
			((RoadRunnerCommon)a).RRNearestTangentPointSpecified = value;
		}

		internal static void SetNearestTangentPoint(object a, double value)
		{
			((RoadRunnerCommon)a).RRNearestTangentPoint = value;
		}

		/// <summary>
		/// The vertical counterpart, whose value goes to SetNearestVerticalTangentPoint.
		/// </summary>
		internal static double GetDeltaChainageToVerticalTangentPoint(object a)
		{
			return ((IRoadSurveyResult)a).DeltaChainageToVerticalTangentPoint;
		}

		internal static void SetNearestVerticalTangentPoint(object a, double value)
		{
			((RoadRunnerCommon)a).RRNearestVerticalTangentPoint = value;
		}

		/// <summary>
		/// Read from IRoadSurveyResult like the other road getters, and returned as a double
		/// without any unit conversion.
		/// </summary>
		internal static double GetPerpendicularSlopeDistance(object a)
		{
			return ((IRoadSurveyResult)a).PerpendicularSlopeDistance;
		}
	}
}
