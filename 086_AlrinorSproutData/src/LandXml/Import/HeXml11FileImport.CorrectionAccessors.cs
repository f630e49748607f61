/*
 * Gives the import a set of stateless static helpers that each cast untyped object arguments to
 * one HeXml 1.1 element type or one SPROUT domain type, then read a single field or assign a
 * single property. The getters read from correction, raw observation, instrument setup, setup
 * result, point, annotation and coordinate elements, and the setters write to domain corrections,
 * measurements, setup applications, setup observations, positions and reference systems. A caller
 * copies one value by chaining a getter, an optional Map or conversion helper, and a setter, often
 * after testing an Is…Specified flag. Each cast is checked at run time: an object of the wrong
 * type throws InvalidCastException, and a null target throws NullReferenceException when its
 * member is read or written. The aliases at the top are needed because both imported namespaces
 * define ATRMode, EDMMode and similar enums, which would otherwise be ambiguous.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using ATRMode = Alrinor.Sprout.Dom.Tps.ATRMode;
using EDMMode = Alrinor.Sprout.Dom.Tps.EDMMode;
using GeodeticDatumKind = Alrinor.Sprout.Dom.GeodeticDatumKind;
using PointRole = Alrinor.Sprout.Dom.PointRole;
using HeightKind = Alrinor.Sprout.Dom.HeightKind;
using DataSource = Alrinor.Sprout.Dom.DataSource;
using FreeStationSolutionKind = Alrinor.Sprout.Dom.Tps.Applications.FreeStationSolutionKind;
using FreeStationHeightWeightingKind = Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind;
using FreeStationTargetUsage = Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage;
using HexagonAtrMode = Alrinor.Sprout.Data.LandXml.HeXml.V11.ATRMode;
using HexagonEdmMode = Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMMode;
using GeodeticDatumKindDef = Alrinor.Sprout.Data.LandXml.HeXml.V11.GeodeticDatumKind;
using HeightKindTypeDef = Alrinor.Sprout.Data.LandXml.HeXml.V11.HeightKindType;
using PointClassTypeDef = Alrinor.Sprout.Data.LandXml.HeXml.V11.PointClassType;
using ResectionType = Alrinor.Sprout.Data.LandXml.HeXml.V11.ResectionType;
using UseKind = Alrinor.Sprout.Data.LandXml.HeXml.V11.UseKind;
using HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod =
	Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	/// <summary>
	/// Describe LandXml file to SPROUT objects mapping.
	/// </summary>
	internal sealed partial class HeXml11FileImport : LandXml12FileImport
	{
		#region TPS correction accessors

		/// <summary>
		/// Casts to the HeXml correction element and returns its dryTemperatureSpecified flag for
		/// the caller to test.
		/// </summary>
		internal static bool IsDryTemperatureSpecified(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).dryTemperatureSpecified;
		}

		/// <summary>
		/// Fully qualified on purpose: an unqualified ToTemperature(value, unit) would bind to this
		/// same method and recurse until the stack overflows.
		/// </summary>
		internal static double ToTemperature(double value, TemperatureUnit unit)
		{
			return Alrinor.Sprout.Math.Units.UnitExtensions.ToTemperature(value, unit);
		}

		/// <summary>
		/// Writes through ITPSCorrection, so the object passed must be the domain correction, not
		/// the HeXml element that IsDryTemperatureSpecified casts.
		/// </summary>
		internal static void SetDryTemperature(object correction, double value)
		{
			((ITPSCorrection)correction).DryTemperature = value;
		}

		/// <summary>
		/// Reads wetTemperature without consulting any Specified flag.
		/// </summary>
		internal static double GetWetTemperature(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).wetTemperature;
		}

		/// <summary>
		/// Casts to the HeXml correction element and returns its pressureSpecified flag.
		/// </summary>
		internal static bool IsPressureSpecified(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).pressureSpecified;
		}

		/// <summary>
		/// Pressure is assigned on the domain correction through ITPSCorrection.
		/// </summary>
		internal static void SetPressure(object correction, double value)
		{
			((ITPSCorrection)correction).Pressure = value;
		}

		/// <summary>
		/// Casts to the HeXml correction element and returns its refractionCoefficientSpecified
		/// flag.
		/// </summary>
		internal static bool IsRefractionCoefficientSpecified(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).refractionCoefficientSpecified;
		}

		internal static decimal GetRefractionCoefficient(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).refractionCoefficient;
		}

		/// <summary>
		/// Explicit decimal-to-double conversion cannot overflow, since every decimal lies inside
		/// double's range, but may round; for example 0.13m becomes the nearest double to 0.13.
		/// </summary>
		internal static double ToDouble(decimal value)
		{
			return (double)value;
		}

		/// <summary>
		/// Casts to the HeXml correction element and returns its atmosphericPPMSpecified flag.
		/// </summary>
		internal static bool IsAtmosphericPpmSpecified(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).atmosphericPPMSpecified;
		}

		/// <summary>
		/// AtmosphericPPM is assigned through ITPSCorrection.
		/// </summary>
		internal static void SetAtmosphericPpm(object correction, double value)
		{
			((ITPSCorrection)correction).AtmosphericPPM = value;
		}

		/// <summary>
		/// Reads projectionPPM with no Specified check.
		/// </summary>
		internal static double GetProjectionPpm(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).projectionPPM;
		}

		/// <summary>
		/// Casts to the HeXml correction element and returns its heightReductionPPMSpecified flag,
		/// paired with GetHeightReductionPpm below.
		/// </summary>
		internal static bool IsHeightReductionPpmSpecified(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).heightReductionPPMSpecified;
		}

		internal static double GetHeightReductionPpm(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).heightReductionPPM;
		}

		/// <summary>
		/// Returns individualPPM untyped; GetPpmCount and ToPpmArray expect it to be a
		/// List&lt;double&gt;.
		/// </summary>
		internal static object GetIndividualPpm(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).individualPPM;
		}

		internal static int GetPpmCount(object ppmList)
		{
			// A null list throws NullReferenceException here, and any type other than List<double>
			// throws InvalidCastException.
			return ((List<double>)ppmList).Count;
		}

		internal static object ToPpmArray(object ppmList)
		{
			// List<T>.ToArray copies into a new array, so later changes to the list do not reach
			// the array handed to CombinePpm.
			return ((List<double>)ppmList).ToArray();
		}

		internal static double CombinePpm(object ppmValues)
		{
			// Casts to double[], so it accepts the output of ToPpmArray but not the list itself;
			// passing the List<double> from GetIndividualPpm fails the cast.
			return Alrinor.Sprout.Math.PPM.Combine((double[])ppmValues);
		}

		/// <summary>
		/// GeometricPPM is assigned on the domain correction through ITPSCorrection.
		/// </summary>
		internal static void SetGeometricPpm(object correction, double value)
		{
			((ITPSCorrection)correction).GeometricPPM = value;
		}

		#endregion

		#region Instrument measurement accessors

		/// <summary>
		/// Returns the raw observation's tpsCorrectionRef untyped.
		/// </summary>
		internal static object GetTpsCorrectionRef(object rawObservation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).tpsCorrectionRef;
		}

		/// <summary>
		/// Casting null to ITPSCorrection succeeds, so a null correction clears the measurement's
		/// Correction rather than throwing.
		/// </summary>
		internal static void SetCorrection(object measurement, object correction)
		{
			((ITPSMeasurement)measurement).Correction = (ITPSCorrection)correction;
		}

		/// <summary>
		/// Reads atrMode with no Specified check; the result is the HeXml enum, which MapAtrMode
		/// converts.
		/// </summary>
		internal static HexagonAtrMode GetAtrMode(object rawObservation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).atrMode;
		}

		/// <summary>
		/// Delegates to ToAtrMode, turning the HeXml ATRMode into the Dom.Tps ATRMode that
		/// SetAtrMode takes.
		/// </summary>
		internal static ATRMode MapAtrMode(HexagonAtrMode hexagonAtrMode)
		{
			return ToAtrMode(hexagonAtrMode);
		}

		/// <summary>
		/// Writes through ITPSInstrumentMeasurement, not ITPSMeasurement, so the measurement must
		/// implement the instrument interface.
		/// </summary>
		internal static void SetAtrMode(object measurement, ATRMode value)
		{
			((ITPSInstrumentMeasurement)measurement).ATRMode = value;
		}

		/// <summary>
		/// Flag paired with GetEdmKind, which returns EDMType while SetEdmKind takes EDMKind, so a
		/// caller converts between them.
		/// </summary>
		internal static bool IsEdmKindSpecified(object rawObservation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).edmKindSpecified;
		}

		internal static void SetEdmKind(object measurement, EDMKind value)
		{
			((ITPSInstrumentMeasurement)measurement).EDMKind = value;
		}

		/// <summary>
		/// Reads edmMode with no Specified check; MapEdmMode converts it.
		/// </summary>
		internal static HexagonEdmMode GetEdmMode(object rawObservation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).edmMode;
		}

		/// <summary>
		/// Delegates to ToEdmMode, turning the HeXml EDMMode into the Dom.Tps EDMMode.
		/// </summary>
		internal static EDMMode MapEdmMode(HexagonEdmMode hexagonEdmMode)
		{
			return ToEdmMode(hexagonEdmMode);
		}

		internal static void SetEdmMode(object measurement, EDMMode value)
		{
			((ITPSInstrumentMeasurement)measurement).EDMMode = value;
		}

		/// <summary>
		/// Flag paired with GetMeanFace below.
		/// </summary>
		internal static bool IsMeanFaceSpecified(object rawObservation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).meanFaceSpecified;
		}

		/// <summary>
		/// Returns meanFace as a bool, while SetFaceKind takes a FaceKind, so the caller decides
		/// which FaceKind a true or false maps to.
		/// </summary>
		internal static bool GetMeanFace(object rawObservation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).meanFace;
		}

		internal static void SetFaceKind(object measurement, FaceKind value)
		{
			((ITPSInstrumentMeasurement)measurement).FaceKind = value;
		}

		/// <summary>
		/// Reads Target through IMeasurement and returns it untyped.
		/// </summary>
		internal static object GetTarget(object measurement)
		{
			return ((IMeasurement)measurement).Target;
		}

		/// <summary>
		/// NaN compares unequal to every value including itself, so value == double.NaN is always
		/// false and double.IsNaN is needed to detect it.
		/// </summary>
		internal static bool IsNaN(double value)
		{
			return double.IsNaN(value);
		}

		/// <summary>
		/// Reads HorizontalDistance through ITPSMeasurement.
		/// </summary>
		internal static double GetHorizontalDistance(object measurement)
		{
			return ((ITPSMeasurement)measurement).HorizontalDistance;
		}

		internal static double GetVerticalDistance(object measurement)
		{
			return ((ITPSMeasurement)measurement).VerticalDistance;
		}

		/// <summary>
		/// Assigns VerticalDistance on the same ITPSMeasurement that GetVerticalDistance reads.
		/// </summary>
		internal static void SetVerticalDistance(object measurement, double value)
		{
			((ITPSMeasurement)measurement).VerticalDistance = value;
		}

		/// <summary>
		/// Reads PointRole through ITechnicalPoint.
		/// </summary>
		internal static PointRole GetPointRole(object point)
		{
			return ((ITechnicalPoint)point).PointRole;
		}

		internal static EDMType GetEdmKind(object rawObservation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).edmKind;
		}

		/// <summary>
		/// Assigns PointRole through the same ITechnicalPoint interface that GetPointRole reads.
		/// </summary>
		internal static void SetPointRole(object point, PointRole value)
		{
			((ITechnicalPoint)point).PointRole = value;
		}

		#endregion

		#region Instrument setup accessors

		/// <summary>
		/// Takes the domain ITPSInstrumentSetup, whereas GetTpsSetupMethod casts its argument to
		/// the HeXml setup element; the same parameter name stands for two different objects.
		/// </summary>
		internal static object GetSetupApplication(object instrumentSetup)
		{
			return ((ITPSInstrumentSetup)instrumentSetup).SetupApplication;
		}

		internal static TPSSetupMethodType GetTpsSetupMethod(object instrumentSetup)
		{
			return ((HexagonLandXMLSurveyInstrumentSetup)instrumentSetup).tpsSetupMethod;
		}

		/// <summary>
		/// A null application passes the cast and clears SetupApplication.
		/// </summary>
		internal static void SetSetupApplication(object instrumentSetup, object setupApplication)
		{
			((ITPSInstrumentSetup)instrumentSetup).SetupApplication = (ITPSSetupApplication)setupApplication;
		}

		/// <summary>
		/// Delegates to ToTpsSetupMethod to convert the HeXml method type to the domain
		/// TPSSetupMethod.
		/// </summary>
		internal static TPSSetupMethod MapTpsSetupMethod(TPSSetupMethodType hexagonTpsSetupMethod)
		{
			return ToTpsSetupMethod(hexagonTpsSetupMethod);
		}

		internal static void SetSetupMethod(object setupApplication, TPSSetupMethod value)
		{
			((ITPSSetupApplication)setupApplication).SetupMethod = value;
		}

		/// <summary>
		/// Delegates to TPSSetupNumerics.SetDeltaAngleRight with the setup cast to
		/// ITPSInstrumentSetup.
		/// </summary>
		internal static void SetDeltaAngleRight(object instrumentSetup)
		{
			Alrinor.Sprout.Geomatics.Tps.TPSSetupNumerics.SetDeltaAngleRight((ITPSInstrumentSetup)instrumentSetup);
		}

		internal static object GetTpsSetupResult(object instrumentSetup)
		{
			return ((HexagonLandXMLSurveyInstrumentSetup)instrumentSetup).TPSSetupResult;
		}

		/// <summary>
		/// Item is returned untyped; the helpers below cast it to the resection, height transfer,
		/// multiple backsight or known backsight result type, so the caller must pass the matching
		/// kind.
		/// </summary>
		internal static object GetSetupResultItem(object setupResult)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)setupResult).Item;
		}

		internal static ResectionType GetResectionType(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).resectionType;
		}

		/// <summary>
		/// Delegates to ToFreeStationSolutionKind to convert the resectionType.
		/// </summary>
		internal static FreeStationSolutionKind MapFreeStationSolutionKind(ResectionType resectionType)
		{
			return ToFreeStationSolutionKind(resectionType);
		}

		/// <summary>
		/// Delegates to ToFreeStationHeightWeightingKind; the long HeXml enum name is aliased at
		/// the top.
		/// </summary>
		internal static FreeStationHeightWeightingKind MapFreeStationHeightWeightingKind(
			HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod)
		{
			return ToFreeStationHeightWeightingKind(hexagonHelmertHgtMethod);
		}

		internal static void SetFreeStationHeightWeightingKind(object setupApplication, FreeStationHeightWeightingKind value)
		{
			((ITPSSetupApplication)setupApplication).FreeStationHeightWeightingKind = value;
		}

		/// <summary>
		/// Returns calcScaleSpecified of resection results, a different element from the multiple
		/// backsight flag of the same name.
		/// </summary>
		internal static bool IsResectionCalcScaleSpecified(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).calcScaleSpecified;
		}

		internal static void SetScale(object setupApplication, double value)
		{
			((ITPSSetupApplication)setupApplication).Scale = value;
		}

		/// <summary>
		/// Reads SetupCalculationOptions so a caller can change it and write it back with
		/// SetSetupCalculationOptions.
		/// </summary>
		internal static SetupCalculationOptions GetSetupCalculationOptions(object setupApplication)
		{
			return ((ITPSSetupApplication)setupApplication).SetupCalculationOptions;
		}

		internal static void SetSetupCalculationOptions(object setupApplication, SetupCalculationOptions value)
		{
			((ITPSSetupApplication)setupApplication).SetupCalculationOptions = value;
		}

		internal static object GetStationResults(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).StationResults;
		}

		/// <summary>
		/// stdDevNorth comes back untyped, while SetSdNorthing takes a double, so the caller
		/// converts it in between.
		/// </summary>
		internal static object GetStdDevNorth(object stationResults)
		{
			return ((StationResultsType)stationResults).stdDevNorth;
		}

		internal static void SetSdNorthing(object setupApplication, double value)
		{
			((ITPSSetupApplication)setupApplication).SdNorthing = value;
		}

		internal static object GetStdDevEast(object stationResults)
		{
			return ((StationResultsType)stationResults).stdDevEast;
		}

		/// <summary>
		/// double.Parse uses the given provider for the decimal and group separators, so the same
		/// text can yield different values under different cultures; null text throws
		/// ArgumentNullException and unparsable text throws FormatException.
		/// </summary>
		internal static double ParseDouble(object text, object formatProvider)
		{
			return double.Parse((string)text, (IFormatProvider)formatProvider);
		}

		internal static void SetSdEasting(object setupApplication, double value)
		{
			((ITPSSetupApplication)setupApplication).SdEasting = value;
		}

		internal static void SetSdHeight(object setupApplication, double value)
		{
			((ITPSSetupApplication)setupApplication).SdHeight = value;
		}

		/// <summary>
		/// Returns the resection's OrientationResults untyped for GetStdDevHzOrientation.
		/// </summary>
		internal static object GetResectionOrientationResults(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).OrientationResults;
		}

		/// <summary>
		/// Unlike the station deviations, stdDevHzOrientation is already a double.
		/// </summary>
		internal static double GetStdDevHzOrientation(object orientationResults)
		{
			return ((OrientationResultsType)orientationResults).stdDevHzOrientation;
		}

		internal static void SetSdHorizontalAngle(object setupApplication, double value)
		{
			((ITPSSetupApplication)setupApplication).SdHorizontalAngle = value;
		}

		internal static object GetResectionBacksightResults(object resectionResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).BacksightResults;
		}

		/// <summary>
		/// Returns the backsight result's id untyped.
		/// </summary>
		internal static object GetBacksightId(object backsightResult)
		{
			return ((BacksightResultsType)backsightResult).id;
		}

		/// <summary>
		/// Height transfer results are a separate element type from resection results, so they have
		/// their own HeightResults accessor.
		/// </summary>
		internal static object GetHeightTransferHeightResults(object heightTransferResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)heightTransferResults).HeightResults;
		}

		internal static object GetHeightTransferBacksightResults(object heightTransferResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)heightTransferResults).BacksightResults;
		}

		/// <summary>
		/// Flag paired with GetMultipleBacksightCalcScale below.
		/// </summary>
		internal static bool IsMultipleBacksightCalcScaleSpecified(object multipleBacksightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).calcScaleSpecified;
		}

		internal static double GetMultipleBacksightCalcScale(object multipleBacksightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).calcScale;
		}

		/// <summary>
		/// scaleUsed and useHgtTransfer are plain bools with no Specified flag.
		/// </summary>
		internal static bool IsScaleUsed(object multipleBacksightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).scaleUsed;
		}

		internal static bool IsHeightTransferUsed(object multipleBacksightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).useHgtTransfer;
		}

		internal static object GetMultipleBacksightHeightResults(object multipleBacksightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).HeightResults;
		}

		/// <summary>
		/// Casts to HeightResultsType; the element may come from height transfer or multiple
		/// backsight results, and stdDevHgt is returned untyped.
		/// </summary>
		internal static object GetStdDevHeight(object heightResults)
		{
			return ((HeightResultsType)heightResults).stdDevHgt;
		}

		internal static object GetMultipleBacksightOrientationResults(object multipleBacksightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).OrientationResults;
		}

		internal static object GetMultipleBacksightBacksightResults(object multipleBacksightResults)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).BacksightResults;
		}

		/// <summary>
		/// The known backsight element holds deltaHzDist as a double, whereas
		/// GetBacksightDeltaHzDist on BacksightResultsType returns it untyped.
		/// </summary>
		internal static double GetKnownBacksightDeltaHzDist(object backsightResult)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)backsightResult).deltaHzDist;
		}

		/// <summary>
		/// Assigns DeltaHorizontalDistance through ITPSSetupObservation.
		/// </summary>
		internal static void SetDeltaHorizontalDistance(object setupObservation, double value)
		{
			((ITPSSetupObservation)setupObservation).DeltaHorizontalDistance = value;
		}

		internal static object GetBacksightDeltaHzDist(object backsightResult)
		{
			return ((BacksightResultsType)backsightResult).deltaHzDist;
		}

		internal static object GetBacksightDeltaHeight(object backsightResult)
		{
			return ((BacksightResultsType)backsightResult).deltaHgt;
		}

		internal static void SetDeltaHeight(object setupObservation, double value)
		{
			((ITPSSetupObservation)setupObservation).DeltaHeight = value;
		}

		/// <summary>
		/// Casts to BacksightResultsType and returns its deltaHzSpecified flag.
		/// </summary>
		internal static bool IsDeltaHzSpecified(object backsightResult)
		{
			return ((BacksightResultsType)backsightResult).deltaHzSpecified;
		}

		internal static UseKind GetUseKind(object backsightResult)
		{
			return ((BacksightResultsType)backsightResult).useKind;
		}

		/// <summary>
		/// Delegates to ToFreeStationTargetUsage to convert the HeXml useKind.
		/// </summary>
		internal static FreeStationTargetUsage MapFreeStationTargetUsage(UseKind useKind)
		{
			return ToFreeStationTargetUsage(useKind);
		}

		internal static void SetFreeStationTargetUsage(object setupObservation, FreeStationTargetUsage value)
		{
			((ITPSSetupObservation)setupObservation).FreeStationTargetUsage = value;
		}

		/// <summary>
		/// The target source must be an ITechnicalPoint; null passes the cast and clears
		/// TargetSource.
		/// </summary>
		internal static void SetTargetSource(object setupObservation, object targetSource)
		{
			((ITPSSetupObservation)setupObservation).TargetSource = (ITechnicalPoint)targetSource;
		}

		#endregion

		#region Survey and reflector accessors

		/// <summary>
		/// Returns the survey's TPSCorrection member untyped.
		/// </summary>
		internal static object GetTpsCorrections(object survey)
		{
			return ((HexagonLandXMLSurvey)survey).TPSCorrection;
		}

		/// <summary>
		/// Reads instrumentDetailsID from a HeXml correction element, not from a domain correction.
		/// </summary>
		internal static object GetInstrumentDetailsId(object correction)
		{
			return ((HexagonLandXMLSurveyTPSCorrection)correction).instrumentDetailsID;
		}

		/// <summary>
		/// Returns the HeXml setup's RawObservation member untyped.
		/// </summary>
		internal static object GetRawObservations(object instrumentSetup)
		{
			return ((HexagonLandXMLSurveyInstrumentSetup)instrumentSetup).RawObservation;
		}

		/// <summary>
		/// Reads and writes Reflector through ITPSTarget.
		/// </summary>
		internal static object GetReflector(object target)
		{
			return ((ITPSTarget)target).Reflector;
		}

		internal static void SetReflector(object target, object reflector)
		{
			((ITPSTarget)target).Reflector = (ITPSReflector)reflector;
		}

		/// <summary>
		/// Flag paired with GetReflectorConstant below.
		/// </summary>
		internal static bool IsReflectorConstantSpecified(object rawObservation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).reflectorConstantSpecified;
		}

		internal static double GetReflectorConstant(object rawObservation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).reflectorConstant;
		}

		/// <summary>
		/// Returns reflectorName from the raw observation untyped.
		/// </summary>
		internal static object GetReflectorName(object rawObservation)
		{
			return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).reflectorName;
		}

		/// <summary>
		/// Casts to the concrete TPSReflector class, so an ITPSReflector implemented by another
		/// class fails here; GetInterfaceReflectorName accepts any implementation.
		/// </summary>
		internal static object GetTpsReflectorName(object reflector)
		{
			return ((TPSReflector)reflector).Name;
		}

		/// <summary>
		/// Calls SetupExtensions.ReflectorConstant in static form with the setup cast to ISetup.
		/// </summary>
		internal static double GetSetupReflectorConstant(object setup)
		{
			return SetupExtensions.ReflectorConstant((ISetup)setup);
		}

		internal static object GetInterfaceReflectorName(object reflector)
		{
			return ((ITPSReflector)reflector).Name;
		}

		#endregion

		#region File and point accessors

		/// <summary>
		/// Path.GetDirectoryName returns null for a null or root path and an empty string for a
		/// bare file name.
		/// </summary>
		internal static object GetDirectoryName(object path)
		{
			return Path.GetDirectoryName((string)path);
		}

		/// <summary>
		/// A null format passes the string cast; a non-string throws InvalidCastException.
		/// </summary>
		internal static void SetDataFormat(object dataSource, object dataFormat)
		{
			((DataSource)dataSource).DataFormat = (string)dataFormat;
		}

		internal static object GetOptions(object dataContext)
		{
			return ((DataContext)dataContext).Options;
		}

		/// <summary>
		/// Reads originalGeodeticDatumKind as the HeXml enum; MapGeodeticDatumKind converts it.
		/// </summary>
		internal static GeodeticDatumKindDef GetOriginalGeodeticDatumKind(object coordinates)
		{
			return ((CoordinateTypeCoordinates)coordinates).originalGeodeticDatumKind;
		}

		internal static GeodeticDatumKind MapGeodeticDatumKind(GeodeticDatumKindDef hexagonGeodeticDatumKind)
		{
			return ToGeodeticDatumKind(hexagonGeodeticDatumKind);
		}

		/// <summary>
		/// Casts to the concrete CoordinateReferenceSystem, while SetReferenceSystemGeodeticDatum
		/// writes the same property through ICoordinateReferenceSystem.
		/// </summary>
		internal static void SetCrsGeodeticDatum(object crs, GeodeticDatumKind value)
		{
			((CoordinateReferenceSystem)crs).GeodeticDatum = value;
		}

		/// <summary>
		/// Returns the HeXml HeightKindType, whereas SetCrsHeightKind takes the domain HeightKind.
		/// </summary>
		internal static HeightKindTypeDef GetOriginalHeightKind(object coordinates)
		{
			return ((CoordinateTypeCoordinates)coordinates).originalHeightKind;
		}

		internal static void SetCrsHeightKind(object crs, HeightKind value)
		{
			((CoordinateReferenceSystem)crs).HeightKind = value;
		}

		/// <summary>
		/// Delegates to ToPointRole to convert the HeXml point class.
		/// </summary>
		internal static PointRole MapPointRole(PointClassTypeDef hexagonPointClass)
		{
			return ToPointRole(hexagonPointClass);
		}

		internal static object GetUniqueId(object point)
		{
			return ((HexagonLandXMLPoint)point).uniqueID;
		}

		/// <summary>
		/// Needs the concrete TechnicalPoint, unlike GetPointRole which accepts any
		/// ITechnicalPoint.
		/// </summary>
		internal static void SetAbstractPoint(object point, object abstractPoint)
		{
			((TechnicalPoint)point).AbstractPoint = (IAbstractPoint)abstractPoint;
		}

		internal static PointClassTypeDef GetPointClass(object point)
		{
			// @class is a verbatim identifier because class is a C# keyword.
			return ((HexagonLandXMLPoint)point).@class;
		}

		internal static object GetAbstractPoint(object point)
		{
			return ((TechnicalPoint)point).AbstractPoint;
		}

		internal static object GetPointId(object abstractPoint)
		{
			return ((IAbstractPoint)abstractPoint).PointId;
		}

		internal static object GetAnnotation1(object annotations)
		{
			return ((HexagonLandXMLPointAnnotations)annotations).annotation1;
		}

		/// <summary>
		/// The annotation must be a string or null; any other type throws InvalidCastException.
		/// </summary>
		internal static void SetAnnotation1(object pointInfo, object value)
		{
			((IPointInfo)pointInfo).Annotation1 = (string)value;
		}

		internal static object GetAnnotation2(object annotations)
		{
			return ((HexagonLandXMLPointAnnotations)annotations).annotation2;
		}

		internal static void SetAnnotation2(object pointInfo, object value)
		{
			((IPointInfo)pointInfo).Annotation2 = (string)value;
		}

		internal static object GetAnnotation3(object annotations)
		{
			return ((HexagonLandXMLPointAnnotations)annotations).annotation3;
		}

		internal static void SetAnnotation3(object pointInfo, object value)
		{
			((IPointInfo)pointInfo).Annotation3 = (string)value;
		}

		/// <summary>
		/// Takes a value like the other annotation setters; there is no GetAnnotation4 among these
		/// helpers.
		/// </summary>
		internal static void SetAnnotation4(object pointInfo, object value)
		{
			((IPointInfo)pointInfo).Annotation4 = (string)value;
		}

		#endregion

		#region Coordinate accessors

		/// <summary>
		/// Reads CRS through IPosition and returns it untyped.
		/// </summary>
		internal static object GetCrs(object position)
		{
			return ((IPosition)position).CRS;
		}

		internal static void SetCoordinateSystem(object crs, CoordinateSystemKind value)
		{
			((ICoordinateReferenceSystem)crs).CoordinateSystem = value;
		}

		/// <summary>
		/// Reads x from the Cartesian element; y and z follow the same pattern.
		/// </summary>
		internal static double GetCartesianX(object coordinate)
		{
			return ((CartesianCoordinateType)coordinate).x;
		}

		internal static double GetCartesianY(object coordinate)
		{
			return ((CartesianCoordinateType)coordinate).y;
		}

		internal static double GetCartesianZ(object coordinate)
		{
			return ((CartesianCoordinateType)coordinate).z;
		}

		internal static void SetZ(object position, double value)
		{
			((IPosition)position).Z = value;
		}

		/// <summary>
		/// Casts to GeodeticCoordinateType and returns the hghtESpecified flag for its ellipsoidal
		/// height.
		/// </summary>
		internal static bool IsGeodeticEllipsoidalHeightSpecified(object coordinate)
		{
			return ((GeodeticCoordinateType)coordinate).hghtESpecified;
		}

		internal static void SetReferenceSystemHeightKind(object crs, HeightKind value)
		{
			((ICoordinateReferenceSystem)crs).HeightKind = value;
		}

		/// <summary>
		/// Flag for the orthometric height hghthO, separate from the ellipsoidal hghtE flag.
		/// </summary>
		internal static bool IsGeodeticOrthometricHeightSpecified(object coordinate)
		{
			return ((GeodeticCoordinateType)coordinate).hghthOSpecified;
		}

		internal static bool IsLatitudeSpecified(object coordinate)
		{
			return ((GeodeticCoordinateType)coordinate).latSpecified;
		}

		/// <summary>
		/// Reads lat without its flag; IsLatitudeSpecified is the paired check.
		/// </summary>
		internal static double GetLatitude(object coordinate)
		{
			return ((GeodeticCoordinateType)coordinate).lat;
		}

		internal static bool IsLongitudeSpecified(object coordinate)
		{
			return ((GeodeticCoordinateType)coordinate).lonSpecified;
		}

		internal static double GetLongitude(object coordinate)
		{
			return ((GeodeticCoordinateType)coordinate).lon;
		}

		internal static void SetY(object position, double value)
		{
			((IPosition)position).Y = value;
		}

		internal static double GetGeodeticEllipsoidalHeight(object coordinate)
		{
			return ((GeodeticCoordinateType)coordinate).hghtE;
		}

		internal static double GetGeodeticOrthometricHeight(object coordinate)
		{
			return ((GeodeticCoordinateType)coordinate).hghthO;
		}

		/// <summary>
		/// Writes GeodeticDatum through ICoordinateReferenceSystem rather than the concrete class.
		/// </summary>
		internal static void SetReferenceSystemGeodeticDatum(object crs, GeodeticDatumKind value)
		{
			((ICoordinateReferenceSystem)crs).GeodeticDatum = value;
		}

		/// <summary>
		/// Grid coordinates carry their own hghthOSpecified and hghtESpecified flags, separate from
		/// the geodetic ones.
		/// </summary>
		internal static bool IsGridOrthometricHeightSpecified(object coordinate)
		{
			return ((GridCoordinateType)coordinate).hghthOSpecified;
		}

		internal static bool IsGridEllipsoidalHeightSpecified(object coordinate)
		{
			return ((GridCoordinateType)coordinate).hghtESpecified;
		}

		/// <summary>
		/// Reads n with no Specified check.
		/// </summary>
		internal static double GetNorthing(object coordinate)
		{
			return ((GridCoordinateType)coordinate).n;
		}

		/// <summary>
		/// Casts to GridCoordinateType and returns the eSpecified flag for the easting.
		/// </summary>
		internal static bool IsEastingSpecified(object coordinate)
		{
			return ((GridCoordinateType)coordinate).eSpecified;
		}

		#endregion
	}
}
