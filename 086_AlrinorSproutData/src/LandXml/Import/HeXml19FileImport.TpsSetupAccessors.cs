/*
 * Static accessor helpers that each take an untyped object, cast it to one HeXml 1.9 record type
 * or one Sprout DOM type, and read or write a single member. Import code uses them to move values
 * from parsed setup, resection, backsight, height-transfer, raw-observation and traverse records
 * onto setup applications, setup observations, measurements, targets and traverse setups. They
 * share no state, so call order matters only as callers arrange it. A wrong argument type throws
 * InvalidCastException, and a null argument throws NullReferenceException when the member is
 * touched. Boolean getters whose names end in Specified are paired with the value getter beside
 * them.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;

using TPSReflector = Alrinor.Sprout.Dom.Tps.TPSReflector;
using IMeasurement = Alrinor.Sprout.Dom.IMeasurement;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml19FileImport : LandXml12FileImport
	{
		/// <summary>
		/// The field comes back typed as object, so the caller must cast it back to the field's
		/// real type before use.
		/// </summary>
		internal static object GetStationResultsStdDevHgt(object a)
		{
			return ((StationResultsType)a).stdDevHgt;
		}

		/// <summary>
		/// The value goes straight through the ITPSSetupApplication setter, so any checking or side
		/// effect comes only from the implementing class.
		/// </summary>
		internal static void SetSetupApplicationSdHeight(object a, double b)
		{
			((ITPSSetupApplication)a).SdHeight = b;
		}

		/// <summary>
		/// Orientate, resection, height-transfer and multiple-backsight records each have their own
		/// parent type. Each parent therefore needs its own getter for a nested result such as
		/// OrientationResults.
		/// </summary>
		internal static object GetObjectResultsOrientationResults(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)a).OrientationResults;
		}

		/// <summary>
		/// This returns a double directly, so unlike the object-returning getters it needs no cast
		/// at the call site.
		/// </summary>
		internal static double GetOrientationResultsStdDevHzOrientation(object a)
		{
			return ((OrientationResultsType)a).stdDevHzOrientation;
		}

		internal static void SetSetupApplicationSdHorizontalAngle(object a, double b)
		{
			((ITPSSetupApplication)a).SdHorizontalAngle = b;
		}

		internal static object GetObjectResultsBacksightResults(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)a).BacksightResults;
		}

		internal static object GetBacksightResultsId(object a)
		{
			return ((BacksightResultsType)a).id;
		}

		/// <summary>
		/// This takes the typed enum rather than object, so the value from
		/// GetResectionResultsResectionType can be passed in once it is cast back. The mapping
		/// itself comes from ToFreeStationSolutionKind, to which this only forwards.
		/// </summary>
		internal static FreeStationSolutionKind ConvertToFreeStationSolutionKind(ResectionType resectionType)
		{
			return ToFreeStationSolutionKind(resectionType);
		}

		internal static void SetSetupApplicationFreeStationSolutionKind(object a, FreeStationSolutionKind b)
		{
			((ITPSSetupApplication)a).FreeStationSolutionKind = b;
		}

		internal static ResectionType GetResectionResultsResectionType(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).resectionType;
		}

		/// <summary>
		/// This forwards to ToFreeStationHeightWeightingKind with the typed Helmert height method,
		/// giving callers a named entry point beside the other conversion helpers.
		/// </summary>
		internal static FreeStationHeightWeightingKind ConvertToFreeStationHeightWeightingKind(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod)
		{
			return ToFreeStationHeightWeightingKind(hexagonHelmertHgtMethod);
		}

		/// <summary>
		/// A double cannot be null, so this flag is the only sign of whether calcScale was given.
		/// Check it before passing GetResectionResultsCalcScale to SetSetupApplicationScale if a
		/// stored 0.0 must not be mistaken for a real scale.
		/// </summary>
		internal static bool GetResectionResultsCalcScaleSpecified(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).calcScaleSpecified;
		}

		internal static double GetResectionResultsCalcScale(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).calcScale;
		}

		internal static void SetSetupApplicationScale(object a, double b)
		{
			((ITPSSetupApplication)a).Scale = b;
		}

		/// <summary>
		/// scaleUsed is read independently of calcScaleSpecified, so callers may need both flags.
		/// </summary>
		internal static bool GetResectionResultsScaleUsed(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).scaleUsed;
		}

		internal static object GetResectionResultsStationResults(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).StationResults;
		}

		internal static object GetStationResultsStdDevNorth(object a)
		{
			return ((StationResultsType)a).stdDevNorth;
		}

		internal static object GetResectionResultsOrientationResults(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).OrientationResults;
		}

		internal static object GetResectionResultsBacksightResults(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).BacksightResults;
		}

		internal static object GetHeightTransferResultsHeightResults(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)a).HeightResults;
		}

		internal static object GetHeightResultsStdDevHgt(object a)
		{
			return ((HeightResultsType)a).stdDevHgt;
		}

		internal static object GetHeightTransferResultsBacksightResults(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)a).BacksightResults;
		}

		/// <summary>
		/// The multiple-backsight record has its own calcScale flag, value and scaleUsed, separate
		/// from the resection record's identically named members.
		/// </summary>
		internal static bool GetMultipleBacksightResultsCalcScaleSpecified(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).calcScaleSpecified;
		}

		internal static double GetMultipleBacksightResultsCalcScale(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).calcScale;
		}

		internal static bool GetMultipleBacksightResultsScaleUsed(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).scaleUsed;
		}

		/// <summary>
		/// Unlike most getters here, this reads from the DOM application rather than from an XML
		/// record.
		/// </summary>
		internal static SetupCalculationOptions GetSetupApplicationCalculationOptions(object a)
		{
			return ((ITPSSetupApplication)a).SetupCalculationOptions;
		}

		internal static bool GetMultipleBacksightResultsUseHgtTransfer(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).useHgtTransfer;
		}

		internal static object GetMultipleBacksightResultsHeightResults(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).HeightResults;
		}

		internal static object GetMultipleBacksightResultsOrientationResults(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).OrientationResults;
		}

		/// <summary>
		/// Known-backsight deltas are plain doubles with no Specified flag read here, so they are
		/// copied as they stand.
		/// </summary>
		internal static double GetKnownBacksightResultsDeltaHzDist(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)a).deltaHzDist;
		}

		internal static void SetSetupObservationDeltaHorizontalDistance(object a, double b)
		{
			((ITPSSetupObservation)a).DeltaHorizontalDistance = b;
		}

		internal static double GetKnownBacksightResultsDeltaHgt(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)a).deltaHgt;
		}

		internal static void SetSetupObservationDeltaHeight(object a, double b)
		{
			((ITPSSetupObservation)a).DeltaHeight = b;
		}

		internal static double GetKnownBacksightResultsDeltaSlopeDist(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)a).deltaSlopeDist;
		}

		internal static void SetSetupObservationDeltaSlopeDistance(object a, double b)
		{
			((ITPSSetupObservation)a).DeltaSlopeDistance = b;
		}

		/// <summary>
		/// BacksightResultsType deltas each come with a Specified flag. Check the flag before
		/// copying the matching value to an ITPSSetupObservation, because the double alone cannot
		/// show absence.
		/// </summary>
		internal static bool GetBacksightResultsDeltaHzDistSpecified(object a)
		{
			return ((BacksightResultsType)a).deltaHzDistSpecified;
		}

		internal static bool GetBacksightResultsDeltaHgtSpecified(object a)
		{
			return ((BacksightResultsType)a).deltaHgtSpecified;
		}

		internal static double GetBacksightResultsDeltaHgt(object a)
		{
			return ((BacksightResultsType)a).deltaHgt;
		}

		internal static bool GetBacksightResultsDeltaHzSpecified(object a)
		{
			return ((BacksightResultsType)a).deltaHzSpecified;
		}

		internal static double GetBacksightResultsDeltaHz(object a)
		{
			return ((BacksightResultsType)a).deltaHz;
		}

		internal static void SetSetupObservationDeltaAzimuth(object a, double b)
		{
			((ITPSSetupObservation)a).DeltaAzimuth = b;
		}

		internal static bool GetBacksightResultsDeltaSlopeDistSpecified(object a)
		{
			return ((BacksightResultsType)a).deltaSlopeDistSpecified;
		}

		internal static double GetBacksightResultsDeltaSlopeDist(object a)
		{
			return ((BacksightResultsType)a).deltaSlopeDist;
		}

		/// <summary>
		/// The useKind value feeds ConvertToFreeStationTargetUsage, and that result feeds
		/// SetSetupObservationFreeStationTargetUsage.
		/// </summary>
		internal static UseKind GetBacksightResultsUseKind(object a)
		{
			return ((BacksightResultsType)a).useKind;
		}

		internal static FreeStationTargetUsage ConvertToFreeStationTargetUsage(UseKind useKind)
		{
			return ToFreeStationTargetUsage(useKind);
		}

		internal static void SetSetupObservationFreeStationTargetUsage(object a, FreeStationTargetUsage b)
		{
			((ITPSSetupObservation)a).FreeStationTargetUsage = b;
		}

		/// <summary>
		/// Casting null to ITPSReflector succeeds, so a null b reaches the setter. A non-null b
		/// that does not implement ITPSReflector throws InvalidCastException before anything is
		/// assigned.
		/// </summary>
		internal static void SetTargetReflector(object a, object b)
		{
			((ITPSTarget)a).Reflector = (ITPSReflector)b;
		}

		/// <summary>
		/// Read this flag before GetRawObservationReflectorConstant, since the constant is a double
		/// with no null state.
		/// </summary>
		internal static bool GetRawObservationReflectorConstantSpecified(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)a).reflectorConstantSpecified;
		}

		internal static double GetRawObservationReflectorConstant(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)a).reflectorConstant;
		}

		internal static object GetRawObservationReflectorName(object a)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)a).reflectorName;
		}

		/// <summary>
		/// This casts to the concrete TPSReflector named by the alias at the top of the file, while
		/// GetReflectorName goes through ITPSReflector. An object implementing only the interface
		/// works there but throws here.
		/// </summary>
		internal static object GetTPSReflectorName(object a)
		{
			return ((TPSReflector)a).Name;
		}

		/// <summary>
		/// This calls ReflectorConstant() on the setup instead of reading a stored field, so that
		/// method runs on every call.
		/// </summary>
		internal static double GetSetupReflectorConstant(object a)
		{
			return ((ISetup)a).ReflectorConstant();
		}

		internal static object GetTargetReflector(object a)
		{
			return ((ITPSTarget)a).Reflector;
		}

		internal static object GetReflectorName(object a)
		{
			return ((ITPSReflector)a).Name;
		}

		internal static object GetTraverseTPSSetupId(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravTPSSetupID;
		}

		internal static object GetTraversePointId(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravPointID;
		}

		/// <summary>
		/// IMeasurement resolves through the alias to the Dom namespace type, not to any same-named
		/// type in the imported namespaces.
		/// </summary>
		internal static object GetMeasurementSource(object a)
		{
			return ((IMeasurement)a).Source;
		}

		internal static object GetTraverseSetupInstrumentSetup(object a)
		{
			return ((ITPSTraverseSetup)a).InstrumentSetup;
		}

		internal static object GetTraverseNumberSets(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravNumberSets;
		}

		/// <summary>
		/// This uses int.Parse with integer number style and the given provider, where a null
		/// provider means the current culture. For example, " -7 " gives -7, "3000000000" throws
		/// OverflowException, "4.5" throws FormatException, and a null string throws
		/// ArgumentNullException. A non-string first argument fails the cast first.
		/// </summary>
		internal static int ParseInt(object a, object b)
		{
			return int.Parse((string)a, (IFormatProvider)b);
		}

		/// <summary>
		/// This calls IsTpsMeasured() on the point, so the answer comes from that method and not
		/// from a stored flag read here.
		/// </summary>
		internal static bool IsTechnicalPointTpsMeasured(object a)
		{
			return ((ITechnicalPoint)a).IsTpsMeasured();
		}

		/// <summary>
		/// The write goes through the concrete MeasurementEntity, while GetMeasurementSource reads
		/// through IMeasurement. A measurement that only implements the interface can be read but
		/// makes this throw InvalidCastException. b must be an ISetup or null.
		/// </summary>
		internal static void SetMeasurementSource(object a, object b)
		{
			((MeasurementEntity)a).Source = (ISetup)b;
		}

		/// <summary>
		/// This reads through the concrete SetupEntity. The DateTime is a value type, so a value
		/// passed to SetMeasurementDateTime does not change when the setup's time later changes.
		/// </summary>
		internal static DateTime GetSetupDateTime(object a)
		{
			return ((SetupEntity)a).DateTime;
		}

		internal static void SetMeasurementDateTime(object a, DateTime b)
		{
			((MeasurementEntity)a).DateTime = b;
		}

		internal static object GetMeasurementTarget(object a)
		{
			return ((IMeasurement)a).Target;
		}

		internal static object GetMeasurementCorrection(object a)
		{
			return ((ITPSMeasurement)a).Correction;
		}

		/// <summary>
		/// The setter needs the concrete TPSMeasurement, but GetMeasurementCorrection only needs
		/// ITPSMeasurement. b must be an ITPSCorrection or null.
		/// </summary>
		internal static void SetMeasurementCorrection(object a, object b)
		{
			((TPSMeasurement)a).Correction = (ITPSCorrection)b;
		}

		internal static DateTime GetMeasurementDateTime(object a)
		{
			return ((IMeasurement)a).DateTime;
		}

		/// <summary>
		/// Each traverse mean (Hz, vertical, distance) has a Specified flag to check before its
		/// value is copied onto a TPSMeasurement.
		/// </summary>
		internal static bool GetTraverseAllSetsMeanHzSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanHzSpecified;
		}

		internal static double GetTraverseAllSetsMeanHz(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanHz;
		}

		internal static double GetTraverseAllSetsMeanAzimuth(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanAzimuth;
		}

		/// <summary>
		/// Angle and distance setters write through the concrete TPSMeasurement class, not an
		/// interface.
		/// </summary>
		internal static void SetMeasurementHorizontalAngle(object a, double b)
		{
			((TPSMeasurement)a).HorizontalAngle = b;
		}

		internal static bool GetTraverseAllSetsMeanVertSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanVertSpecified;
		}

		internal static double GetTraverseAllSetsMeanVert(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanVert;
		}

		internal static void SetMeasurementVerticalAngle(object a, double b)
		{
			((TPSMeasurement)a).VerticalAngle = b;
		}

		internal static bool GetTraverseAllSetsMeanDistSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanDistSpecified;
		}

		internal static double GetTraverseAllSetsMeanDist(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanDist;
		}

		internal static void SetMeasurementSlopeDistance(object a, double b)
		{
			((TPSMeasurement)a).SlopeDistance = b;
		}

		internal static bool GetTraverseHzArcStdDevSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravHzArcStdDevSpecified;
		}

		internal static double GetTraverseHzArcStdDev(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravHzArcStdDev;
		}

		/// <summary>
		/// This writes to TPSReducedMeasurement, a different concrete type from the TPSMeasurement
		/// used by the angle and distance setters.
		/// </summary>
		internal static void SetReducedMeasurementSdHorizontalAngle(object a, double b)
		{
			((TPSReducedMeasurement)a).SdHorizontalAngle = b;
		}

		internal static bool GetTraverseVStdDevSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravVStdDevSpecified;
		}

		internal static double GetTraverseVStdDev(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravVStdDev;
		}

		internal static double GetTraverseDistStdDev(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravDistStdDev;
		}

		/// <summary>
		/// The cast allows null, so this can clear a traverse setup's foresight. The same holds for
		/// SetTraverseSetupBacksight.
		/// </summary>
		internal static void SetTraverseSetupForesight(object a, object b)
		{
			((ITPSTraverseSetup)a).Foresight = (ITPSMeasurement)b;
		}

		internal static bool GetTraverseUnadjustAngMiscSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravUnadjustAngMiscSpecified;
		}

		internal static double GetTraverseUnadjustAngMisc(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravUnadjustAngMisc;
		}

		internal static bool GetTraverseUnadjustDircErrorSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravUnadjustDircErrorSpecified;
		}

		internal static void SetTraverseResultDirectionOfError(object a, double b)
		{
			((ITPSTraverseResult)a).DirectionOfError = b;
		}

		internal static bool GetTraverseUnadjustLgthErrorSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravUnadjustLgthErrorSpecified;
		}

		internal static double GetTraverseUnadjustLgthError(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravUnadjustLgthError;
		}

		internal static bool GetTraverseUnadjustEastErrorSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravUnadjustEastErrorSpecified;
		}

		internal static double GetTraverseUnadjustNorthError(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravUnadjustNorthError;
		}

		internal static bool GetTraverseUnadjustHgtErrorSpecified(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravUnadjustHgtErrorSpecified;
		}

		internal static double GetTraverseUnadjustHgtError(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravUnadjustHgtError;
		}

		/// <summary>
		/// The one-dimensional and two-dimensional accuracy values come back as object, unlike the
		/// double error values above.
		/// </summary>
		internal static object GetTraverseUnadjust1DAcc(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravUnadjust1DAcc;
		}

		internal static object GetTraverseUnadjust2DAcc(object a)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravUnadjust2DAcc;
		}

		/// <summary>
		/// The argument must be exactly a List&lt;ITPSTraverseSetup&gt;; an array or another IList
		/// implementation throws InvalidCastException. For example, a list holding three setups
		/// gives 3, and an empty one gives 0.
		/// </summary>
		internal static int GetTraverseSetupListCount(object a)
		{
			return ((List<ITPSTraverseSetup>)a).Count;
		}

		internal static object GetTraverseSetupBacksight(object a)
		{
			return ((ITPSTraverseSetup)a).Backsight;
		}

		/// <summary>
		/// The same exact-type rule applies: only a List&lt;IMeasurement&gt; is accepted, since
		/// List&lt;T&gt; is not covariant.
		/// </summary>
		internal static int GetMeasurementListCount(object a)
		{
			return ((List<IMeasurement>)a).Count;
		}

		internal static void SetTraverseSetupBacksight(object a, object b)
		{
			((ITPSTraverseSetup)a).Backsight = (ITPSMeasurement)b;
		}

		internal static object GetTraverseSetupForesight(object a)
		{
			return ((ITPSTraverseSetup)a).Foresight;
		}

		/// <summary>
		/// This reads the name through the concrete TransformationSet class, so only that type or a
		/// subclass is accepted.
		/// </summary>
		internal static object GetTransformationSetName(object a)
		{
			return ((TransformationSet)a).Name;
		}
	}
}
