using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using V13 = Alrinor.Sprout.Data.LandXml.HeXml.V13;
using ATRMode = Alrinor.Sprout.Dom.Tps.ATRMode;
using EDMMode = Alrinor.Sprout.Dom.Tps.EDMMode;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml13FileImport : LandXml12FileImport
  {
		/// <summary>
		/// Casting decimal to double rounds to the nearest double, so a value like 0.1m comes back
		/// as the nearest binary value rather than exactly 0.1. Decimal values beyond double
		/// precision lose their low digits.
		/// </summary>
		internal static double DecimalToDouble(decimal value)
		{
			return (double)value;
		}
		/// <summary>
		/// Each serialized optional value has a companion Specified flag. When the attribute is
		/// absent, the value field keeps its default of zero. Test the flag before reading, or a
		/// missing correction becomes a real 0 ppm.
		/// </summary>
		internal static bool IsAtmosphericPpmSpecified(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).atmosphericPPMSpecified;
		}
		/// <summary>
		/// Unlike the setter, this requires the serialized V13 correction type, not the domain
		/// ITPSCorrection.
		/// </summary>
		internal static double GetAtmosphericPpm(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).atmosphericPPM;
		}
		/// <summary>
		/// The target is the domain correction, not the serialized one. Passing the XML element
		/// throws InvalidCastException.
		/// </summary>
		internal static void SetAtmosphericPpm(object correction, double value)
		{
			((ITPSCorrection)correction).AtmosphericPPM = value;
		}
		/// <summary>
		/// Only the flag for the projection ppm is exposed. No getter for the projection value is
		/// defined in this part of the class.
		/// </summary>
		internal static bool IsProjectionPpmSpecified(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).projectionPPMSpecified;
		}
		/// <summary>
		/// Height reduction has no Specified check here. An absent attribute reads as 0 ppm.
		/// </summary>
		internal static double GetHeightReductionPpm(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).heightReductionPPM;
		}
		internal static bool IsIndividualPpmSpecified(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).individualPPMSpecified;
		}
		internal static double GetIndividualPpm(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).individualPPM;
		}
		/// <summary>
		/// The argument must be a double[] at run time. A List&lt;double&gt; or an IEnumerable
		/// fails this cast with InvalidCastException.
		/// </summary>
		internal static double CombinePpm(object values)
		{
			return Alrinor.Sprout.Math.PPM.Combine((double[])values);
		}
		/// <summary>
		/// This returns the raw reference string. Resolving it to a correction object is left to
		/// the caller.
		/// </summary>
		internal static object GetTpsCorrectionRef(object observation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)observation).tpsCorrectionRef;
		}
		internal static void SetMeasurementCorrection(object measurement, object correction)
		{
			((ITPSMeasurement)measurement).Correction = (ITPSCorrection)correction;
		}
		/// <summary>
		/// Read atrMode and edmKind only after their Specified flags. Otherwise the enum's first
		/// member stands in for a missing value.
		/// </summary>
		internal static bool IsAtrModeSpecified(object observation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)observation).atrModeSpecified;
		}
		internal static ATRMode ConvertAtrMode(V13.ATRMode hexagonAtrMode)
		{
			return ToAtrMode(hexagonAtrMode);
		}
		internal static bool IsEdmKindSpecified(object observation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)observation).edmKindSpecified;
		}
		internal static V13.EDMType GetEdmKind(object observation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)observation).edmKind;
		}
		internal static EDMMode ConvertEdmMode(V13.EDMMode hexagonEdmMode)
		{
			return ToEdmMode(hexagonEdmMode);
		}
		internal static bool IsMeanFaceSpecified(object observation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)observation).meanFaceSpecified;
		}
		/// <summary>
		/// Only meaningful when meanFaceSpecified is true. An absent attribute reads as false.
		/// </summary>
		internal static bool GetMeanFace(object observation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)observation).meanFace;
		}
		internal static void SetFaceKind(object measurement, FaceKind faceKind)
		{
			((ITPSInstrumentMeasurement)measurement).FaceKind = faceKind;
		}
		/// <summary>
		/// Target and Source come from the base IMeasurement and may be typed more narrowly by the
		/// caller.
		/// </summary>
		internal static object GetTarget(object measurement)
		{
			return ((IMeasurement)measurement).Target;
		}
		/// <summary>
		/// Horizontal distance is read and written on the domain measurement, after any correction
		/// has been set.
		/// </summary>
		internal static double GetHorizontalDistance(object measurement)
		{
			return ((ITPSMeasurement)measurement).HorizontalDistance;
		}
		internal static void SetHorizontalDistance(object measurement, double value)
		{
			((ITPSMeasurement)measurement).HorizontalDistance = value;
		}
		internal static double GetVerticalDistance(object measurement)
		{
			return ((ITPSMeasurement)measurement).VerticalDistance;
		}
		internal static void SetPointRole(object point, PointRole role)
		{
			((ITechnicalPoint)point).PointRole = role;
		}
		internal static object GetSetupApplication(object setup)
		{
			return ((ITPSInstrumentSetup)setup).SetupApplication;
		}
		internal static bool IsTpsSetupMethodSpecified(object setup)
		{
			return ((HexagonLandXMLSurveyInstrumentSetup)setup).tpsSetupMethodSpecified;
		}
		internal static TPSSetupMethodType GetTpsSetupMethod(object setup)
		{
			return ((HexagonLandXMLSurveyInstrumentSetup)setup).tpsSetupMethod;
		}
		internal static TPSSetupMethod ConvertTpsSetupMethod(V13.TPSSetupMethodType hexagonTpsSetupMethod)
		{
			return ToTpsSetupMethod(hexagonTpsSetupMethod);
		}
		/// <summary>
		/// This casts to the concrete TPSSetupApplication, so interface-only implementations fail.
		/// SetSetupMethod below accepts any ITPSSetupApplication.
		/// </summary>
		internal static void SetTpsSetupApplicationMethod(object application, TPSSetupMethod method)
		{
			((TPSSetupApplication)application).SetupMethod = method;
		}
		internal static void SetSetupApplication(object setup, object application)
		{
			((ITPSInstrumentSetup)setup).SetupApplication = (ITPSSetupApplication)application;
		}
		internal static void SetSetupMethod(object application, TPSSetupMethod method)
		{
			((ITPSSetupApplication)application).SetupMethod = method;
		}
		/// <summary>
		/// The setup must already be an ITPSInstrumentSetup with its observations attached, because
		/// the numeric routine works on the setup as passed.
		/// </summary>
		internal static void SetDeltaAngleRight(object setup)
		{
			TPSSetupNumerics.SetDeltaAngleRight((ITPSInstrumentSetup)setup);
		}
		/// <summary>
		/// The result may be null when the setup carries no result block. Item holds one of several
		/// result element types, so check its run-time type before passing it to the resection,
		/// height-transfer or backsight getters. Each of those casts to one specific type.
		/// </summary>
		internal static object GetTpsSetupResult(object setup)
		{
			return ((HexagonLandXMLSurveyInstrumentSetup)setup).TPSSetupResult;
		}
		internal static object GetSetupResultItem(object setupResult)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)setupResult).Item;
		}
		internal static ResectionType GetResectionType(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).resectionType;
		}
		internal static FreeStationSolutionKind ConvertResectionType(ResectionType resectionType)
		{
			return ToFreeStationSolutionKind(resectionType);
		}
		internal static void SetFreeStationSolutionKind(object application, FreeStationSolutionKind kind)
		{
			((ITPSSetupApplication)application).FreeStationSolutionKind = kind;
		}
		internal static HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod GetHelmertHeightMethod(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).helmertHgtMethod;
		}
		internal static FreeStationHeightWeightingKind ConvertHelmertHeightMethod(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod)
		{
			return ToFreeStationHeightWeightingKind(hexagonHelmertHgtMethod);
		}
		internal static void SetFreeStationHeightWeightingKind(object application, FreeStationHeightWeightingKind kind)
		{
			((ITPSSetupApplication)application).FreeStationHeightWeightingKind = kind;
		}
		/// <summary>
		/// calcScale defaults to zero when absent. Applying it unchecked would set the setup scale
		/// to 0.
		/// </summary>
		internal static bool IsResectionCalcScaleSpecified(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).calcScaleSpecified;
		}
		internal static double GetResectionCalcScale(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).calcScale;
		}
#if OTHER_VERSION // another version of SetScale; the fuller one is built from HeXml13FileImport.SchemaAccessors.cs
		internal static void SetScale(object application, double scale)
		{
			((ITPSSetupApplication)application).Scale = scale;
		}
#endif
		/// <summary>
		/// scaleUsed has no Specified flag. An absent attribute reads as false.
		/// </summary>
		internal static bool IsResectionScaleUsed(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).scaleUsed;
		}
		internal static SetupCalculationOptions GetSetupCalculationOptions(object application)
		{
			return ((ITPSSetupApplication)application).SetupCalculationOptions;
		}
		internal static void SetSetupCalculationOptions(object application, SetupCalculationOptions options)
		{
			((ITPSSetupApplication)application).SetupCalculationOptions = options;
		}
		internal static object GetResectionStationResults(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).StationResults;
		}
		/// <summary>
		/// The standard deviation is returned as stored text and must go through ParseDouble. A
		/// null element throws NullReferenceException on the cast member access.
		/// </summary>
		internal static object GetStdDevNorth(object stationResults)
		{
			return ((StationResultsType)stationResults).stdDevNorth;
		}
		/// <summary>
		/// double.Parse throws ArgumentNullException on null text and FormatException on empty or
		/// malformed text. The decimal separator comes from the given provider, so "1.5" and "1,5"
		/// only parse under a matching culture. Callers must handle absent values before calling.
		/// </summary>
		internal static double ParseDouble(object text, object formatProvider)
		{
			return double.Parse((string)text, (IFormatProvider)formatProvider);
		}
		internal static object GetStdDevEast(object stationResults)
		{
			return ((StationResultsType)stationResults).stdDevEast;
		}
		internal static void SetSdEasting(object application, double value)
		{
			((ITPSSetupApplication)application).SdEasting = value;
		}
		internal static object GetStationStdDevHeight(object stationResults)
		{
			return ((StationResultsType)stationResults).stdDevHgt;
		}
		internal static void SetSdHeight(object application, double value)
		{
			((ITPSSetupApplication)application).SdHeight = value;
		}
		internal static object GetResectionOrientationResults(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).OrientationResults;
		}
		internal static void SetSdHorizontalAngle(object application, double value)
		{
			((ITPSSetupApplication)application).SdHorizontalAngle = value;
		}
		internal static object GetResectionBacksightResults(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).BacksightResults;
		}
		internal static object GetHeightTransferHeightResults(object heightTransferResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)heightTransferResults).HeightResults;
		}
		internal static object GetHeightTransferBacksightResults(object heightTransferResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)heightTransferResults).BacksightResults;
		}
		internal static object GetBacksightResultId(object backsightResult)
		{
			return ((BacksightResultsType)backsightResult).id;
		}
		internal static bool IsMultipleBacksightCalcScaleSpecified(object backsightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)backsightResults).calcScaleSpecified;
		}
		internal static double GetMultipleBacksightCalcScale(object backsightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)backsightResults).calcScale;
		}
		internal static bool IsMultipleBacksightScaleUsed(object backsightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)backsightResults).scaleUsed;
		}
		internal static object GetHeightResultStdDevHeight(object heightResults)
		{
			return ((HeightResultsType)heightResults).stdDevHgt;
		}
		internal static object GetMultipleBacksightOrientationResults(object backsightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)backsightResults).OrientationResults;
		}
		/// <summary>
		/// This value has no Specified check here, so absence reads as 0.
		/// </summary>
		internal static double GetStdDevHzOrientation(object orientationResults)
		{
			return ((OrientationResultsType)orientationResults).stdDevHzOrientation;
		}
		internal static object GetMultipleBacksightBacksightResults(object backsightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)backsightResults).BacksightResults;
		}
		internal static void SetDeltaHorizontalDistance(object setupObservation, double value)
		{
			((ITPSSetupObservation)setupObservation).DeltaHorizontalDistance = value;
		}
		internal static double GetKnownBacksightDeltaHeight(object backsightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)backsightResults).deltaHgt;
		}
		internal static void SetDeltaHeight(object setupObservation, double value)
		{
			((ITPSSetupObservation)setupObservation).DeltaHeight = value;
		}
		/// <summary>
		/// Delta distance and delta height come back untyped, as stored. Parse them before
		/// assigning to the setup observation.
		/// </summary>
		internal static object GetBacksightDeltaHzDist(object backsightResult)
		{
			return ((BacksightResultsType)backsightResult).deltaHzDist;
		}
		internal static object GetBacksightDeltaHeight(object backsightResult)
		{
			return ((BacksightResultsType)backsightResult).deltaHgt;
		}
		/// <summary>
		/// Without the flag, an absent delta Hz would read as zero and look like a perfect fit.
		/// </summary>
		internal static bool IsBacksightDeltaHzSpecified(object backsightResult)
		{
			return ((BacksightResultsType)backsightResult).deltaHzSpecified;
		}
		internal static double GetBacksightDeltaHz(object backsightResult)
		{
			return ((BacksightResultsType)backsightResult).deltaHz;
		}
		/// <summary>
		/// useKind has no Specified flag. An absent value maps from the enum's first member.
		/// </summary>
		internal static UseKind GetBacksightUseKind(object backsightResult)
		{
			return ((BacksightResultsType)backsightResult).useKind;
		}
		internal static FreeStationTargetUsage ConvertUseKind(V13.UseKind useKind)
		{
			return ToFreeStationTargetUsage(useKind);
		}
		internal static void SetTargetSource(object setupObservation, object point)
		{
			((ITPSSetupObservation)setupObservation).TargetSource = (ITechnicalPoint)point;
		}
		/// <summary>
		/// These return serialized child collections as stored. They may be null when the element
		/// is absent.
		/// </summary>
		internal static object GetSurveyTpsCorrections(object survey)
		{
			return ((HexagonLandXMLSurvey)survey).TPSCorrection;
		}
		internal static object GetInstrumentDetailsId(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).instrumentDetailsID;
		}
		internal static object GetSurveyInstrumentSetups(object survey)
		{
			return ((HexagonLandXMLSurvey)survey).InstrumentSetup;
		}
		internal static object GetRawObservations(object setup)
		{
			return ((HexagonLandXMLSurveyInstrumentSetup)setup).RawObservation;
		}
		internal static object GetApplicationTraverses(object applicationResults)
		{
			return ((HexagonLandXMLApplicationResults)applicationResults).ApplicationTraverse;
		}
		/// <summary>
		/// The reflector is read from an ITPSTarget. Other target kinds throw on the cast.
		/// </summary>
		internal static object GetReflector(object target)
		{
			return ((ITPSTarget)target).Reflector;
		}
		internal static void SetReflector(object target, object reflector)
		{
			((ITPSTarget)target).Reflector = (ITPSReflector)reflector;
		}
		internal static bool IsReflectorConstantSpecified(object observation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)observation).reflectorConstantSpecified;
		}
		/// <summary>
		/// The reflector name is compared with StringEquals, so case differences create a distinct
		/// reflector.
		/// </summary>
		internal static object GetReflectorName(object observation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)observation).reflectorName;
		}
		internal static object GetTpsReflectorName(object reflector)
		{
			return ((TPSReflector)reflector).Name;
		}
		/// <summary>
		/// This reads the reflector constant from the setup through the extension method, not from
		/// the raw observation. Check the observation's reflectorConstantSpecified flag separately.
		/// </summary>
		internal static double GetReflectorConstant(object setup)
		{
			return SetupExtensions.ReflectorConstant((ISetup)setup);
		}
		internal static object GetInterfaceReflectorName(object reflector)
		{
			return ((ITPSReflector)reflector).Name;
		}
		/// <summary>
		/// The comparison is ordinal and case-sensitive. Two nulls are equal, and null never equals
		/// an empty string.
		/// </summary>
		internal static bool StringEquals(object first, object second)
		{
			return string.Equals((string)first, (string)second);
		}
		/// <summary>
		/// The setup and point ids are raw references. The caller matches them against imported
		/// setups and points.
		/// </summary>
		internal static object GetTraverseSetupId(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravTPSSetupID;
		}
		internal static object GetTraversePointId(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravPointID;
		}
		internal static object GetSource(object measurement)
		{
			return ((IMeasurement)measurement).Source;
		}
		internal static object GetTraverseInstrumentSetup(object traverseSetup)
		{
			return ((ITPSTraverseSetup)traverseSetup).InstrumentSetup;
		}
		/// <summary>
		/// The concrete TPSTraverseSetup is required because the setter is written through the
		/// class, while the getter accepts the interface.
		/// </summary>
		internal static void SetTraverseInstrumentSetup(object traverseSetup, object instrumentSetup)
		{
			((TPSTraverseSetup)traverseSetup).InstrumentSetup = (ITPSInstrumentSetup)instrumentSetup;
		}
		/// <summary>
		/// This calls the IsTpsMeasured extension on the domain point, not a flag from the file.
		/// </summary>
		internal static bool IsPointTpsMeasured(object point)
		{
			return ((ITechnicalPoint)point).IsTpsMeasured();
		}
		/// <summary>
		/// This is the same role assignment as SetPointRole but requires the concrete
		/// TechnicalPoint.
		/// </summary>
		internal static void SetTechnicalPointRole(object point, PointRole role)
		{
			((TechnicalPoint)point).PointRole = role;
		}
		internal static object GetMeasurementCorrection(object measurement)
		{
			return ((ITPSMeasurement)measurement).Correction;
		}
		/// <summary>
		/// This requires the concrete TPSMeasurement. SetMeasurementCorrection accepts any
		/// ITPSMeasurement.
		/// </summary>
		internal static void SetTpsMeasurementCorrection(object measurement, object correction)
		{
			((TPSMeasurement)measurement).Correction = (ITPSCorrection)correction;
		}
		/// <summary>
		/// DateTime is assigned on MeasurementEntity, so other IMeasurement implementations throw.
		/// </summary>
		internal static void SetMeasurementDateTime(object measurement, System.DateTime dateTime)
		{
			((MeasurementEntity)measurement).DateTime = dateTime;
		}
		/// <summary>
		/// This count needs the concrete ChunkedCollectionBase&lt;IMeasurement&gt;. Any other
		/// IMeasurement collection throws here.
		/// </summary>
		internal static int GetChunkedMeasurementCount(object measurements)
		{
			return ((ChunkedCollectionBase<IMeasurement>)measurements).Count;
		}
		/// <summary>
		/// Mean Hz, azimuth and distance are optional. Check each flag first, because the unflagged
		/// default of 0 is a valid angle or distance.
		/// </summary>
		internal static bool IsTraverseMeanHzSpecified(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravAllSetsMeanHzSpecified;
		}
		/// <summary>
		/// Horizontal angle and slope distance are set on the concrete TPSMeasurement. Reduced
		/// measurements must derive from it for these setters to apply.
		/// </summary>
		internal static void SetHorizontalAngle(object measurement, double value)
		{
			((TPSMeasurement)measurement).HorizontalAngle = value;
		}
		internal static bool IsTraverseMeanAzimuthSpecified(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravAllSetsMeanAzimuthSpecified;
		}
		internal static double GetOrientationAzimuth(object setup)
		{
			return ((TPSInstrumentSetup)setup).OrientationAzimuth;
		}
		/// <summary>
		/// The mean vertical angle has no Specified flag, so an absent value reads as 0.
		/// </summary>
		internal static double GetTraverseMeanVertical(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravAllSetsMeanVert;
		}
		internal static bool IsTraverseMeanDistanceSpecified(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravAllSetsMeanDistSpecified;
		}
		internal static double GetTraverseMeanDistance(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravAllSetsMeanDist;
		}
		internal static void SetSlopeDistance(object measurement, double value)
		{
			((TPSMeasurement)measurement).SlopeDistance = value;
		}
		internal static bool IsTraverseHzStdDevSpecified(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravHzArcStdDevSpecified;
		}
		internal static double GetTraverseHzStdDev(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravHzArcStdDev;
		}
		internal static bool IsTraverseVStdDevSpecified(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravVStdDevSpecified;
		}
		internal static double GetTraverseVStdDev(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravVStdDev;
		}
		/// <summary>
		/// Standard deviations are only settable on TPSReducedMeasurement. A plain TPSMeasurement
		/// throws InvalidCastException.
		/// </summary>
		internal static void SetSdVerticalAngle(object measurement, double value)
		{
			((TPSReducedMeasurement)measurement).SdVerticalAngle = value;
		}
		/// <summary>
		/// The distance standard deviation has no flag either. Absence reads as 0.
		/// </summary>
		internal static double GetTraverseDistanceStdDev(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravDistStdDev;
		}
		internal static void SetSdSlopeDistance(object measurement, double value)
		{
			((TPSReducedMeasurement)measurement).SdSlopeDistance = value;
		}
		internal static object GetBacksight(object traverseSetup)
		{
			return ((ITPSTraverseSetup)traverseSetup).Backsight;
		}
		/// <summary>
		/// Backsight and foresight take ITPSMeasurement. Non-TPS measurements throw on the cast.
		/// </summary>
		internal static void SetBacksight(object traverseSetup, object measurement)
		{
			((ITPSTraverseSetup)traverseSetup).Backsight = (ITPSMeasurement)measurement;
		}
		/// <summary>
		/// The misclosure, direction, length, north and height errors each have a flag. East error
		/// has no flag here and reads 0 when absent.
		/// </summary>
		internal static bool IsTraverseAngularMisclosureSpecified(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustAngMiscSpecified;
		}
		internal static bool IsTraverseDirectionErrorSpecified(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustDircErrorSpecified;
		}
		internal static double GetTraverseDirectionError(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustDircError;
		}
		internal static void SetDirectionOfError(object traverseResult, double value)
		{
			((ITPSTraverseResult)traverseResult).DirectionOfError = value;
		}
		internal static bool IsTraverseLengthErrorSpecified(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustLgthErrorSpecified;
		}
		internal static void SetLengthOfError(object traverseResult, double value)
		{
			((ITPSTraverseResult)traverseResult).LengthOfError = value;
		}
		internal static double GetTraverseEastError(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustEastError;
		}
		internal static void SetEastError(object traverseResult, double value)
		{
			((ITPSTraverseResult)traverseResult).EastError = value;
		}
		internal static bool IsTraverseNorthErrorSpecified(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustNorthErrorSpecified;
		}
		internal static double GetTraverseNorthError(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustNorthError;
		}
		internal static void SetNorthError(object traverseResult, double value)
		{
			((ITPSTraverseResult)traverseResult).NorthError = value;
		}
		internal static bool IsTraverseHeightErrorSpecified(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjustHgtErrorSpecified;
		}
		internal static void SetHeightError(object traverseResult, double value)
		{
			((ITPSTraverseResult)traverseResult).HeightError = value;
		}
		/// <summary>
		/// The 1D and 2D accuracies return untyped stored values that the caller must convert
		/// before SetAccuracy1D or SetAccuracy2D.
		/// </summary>
		internal static object GetTraverse1DAccuracy(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjust1DAcc;
		}
		internal static void SetAccuracy1D(object traverseResult, double value)
		{
			((ITPSTraverseResult)traverseResult).Accuracy1D = value;
		}
		internal static object GetTraverse2DAccuracy(object traverse)
		{
			return ((HexagonLandXMLApplicationResultsApplicationTraverse)traverse).TravUnadjust2DAcc;
		}
		internal static void SetAccuracy2D(object traverseResult, double value)
		{
			((ITPSTraverseResult)traverseResult).Accuracy2D = value;
		}
		/// <summary>
		/// This needs a List&lt;ITPSTraverseSetup&gt; at run time, like the measurement count.
		/// </summary>
		internal static int GetTraverseSetupCount(object traverseSetups)
		{
			return ((List<ITPSTraverseSetup>)traverseSetups).Count;
		}
		/// <summary>
		/// This needs a List&lt;IMeasurement&gt; at run time. Arrays and other collections fail the
		/// cast.
		/// </summary>
		internal static int GetMeasurementCount(object measurements)
		{
			return ((List<IMeasurement>)measurements).Count;
		}
		internal static void SetForesight(object traverseSetup, object measurement)
		{
			((ITPSTraverseSetup)traverseSetup).Foresight = (ITPSMeasurement)measurement;
		}
	}
}
