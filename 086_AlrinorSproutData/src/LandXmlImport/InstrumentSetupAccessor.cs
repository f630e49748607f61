/*
 * Copies total-station correction and instrument-setup data from the deserialized LandXML objects
 * into the domain TPS interfaces, one field per static method. Most methods take their inputs as
 * object and cast them to the exact type they need, so a wrong runtime type throws
 * InvalidCastException and a null target fails on the member access. Readers cast to the LandXML
 * classes, and writers cast to ITPSCorrection, ITPSSetupApplication, ITPSSetupObservation,
 * ITPSMeasurement or ITPSInstrumentSetup. The accessors fit a chain of check the Is...Specified
 * flag, read the value, convert it with a Convert... method or ParseDouble when the two sides'
 * types differ, then write it with a Set... method. The methods shown keep no state of their own,
 * and each is marked NoInlining, so the JIT always emits it as a separate call.
 */
using System;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;

namespace LandXmlImport
{
    internal sealed partial class InstrumentSetupAccessor : ImportBase.AccessorBase
    {
        /// <summary>
        /// Writes onto the domain correction, so the cast accepts any ITPSCorrection
        /// implementation, unlike the readers below, which need the LandXML correction class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWetTemperature(object correction, double value)
        {
            ((ITPSCorrection)correction).WetTemperature = value;
        }

        /// <summary>
        /// Each Specified flag pairs with a value field, following the XmlSerializer convention for
        /// optional value-type attributes. GetPressure returns the field whatever the flag says, so
        /// check the flag first to tell an absent pressure from a real one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPressureSpecified(object correction)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)correction).pressureSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPressure(object correction)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)correction).pressure;
        }

        /// <summary>
        /// Delegates to the ToPressure extension from the units namespace and passes the unit
        /// through unchanged. Nothing here checks the unit or the range of the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ConvertToPressure(double value, PressureUnit unit)
        {
            return value.ToPressure(unit);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPressure(object correction, double value)
        {
            ((ITPSCorrection)correction).Pressure = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRefractionCoefficientSpecified(object correction)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)correction).refractionCoefficientSpecified;
        }

        /// <summary>
        /// The refraction coefficient is a decimal in the LandXML class but a double on
        /// ITPSCorrection, so it has to go through ConvertToDouble before SetRefractionCoefficient.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetRefractionCoefficient(object correction)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)correction).refractionCoefficient;
        }

        /// <summary>
        /// The explicit decimal-to-double conversion never throws, because every decimal lies
        /// inside double's range. It can round, though: 0.13m becomes the double nearest to 0.13,
        /// not exactly 0.13.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ConvertToDouble(decimal value)
        {
            return (double)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRefractionCoefficient(object correction, double value)
        {
            ((ITPSCorrection)correction).RefractionCoefficient = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAtmosphericPpmSpecified(object correction)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)correction).atmosphericPPMSpecified;
        }

        /// <summary>
        /// Atmospheric ppm is a double on both sides, so it can go from GetAtmosphericPpm to
        /// SetAtmosphericPpm without conversion, once IsAtmosphericPpmSpecified is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetAtmosphericPpm(object correction)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)correction).atmosphericPPM;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAtmosphericPpm(object correction, double value)
        {
            ((ITPSCorrection)correction).AtmosphericPPM = value;
        }

        /// <summary>
        /// Projection, height-reduction and individual ppm each have their own flag and getter. The
        /// domain correction receives ppm only through the single GeometricPpm property, and no
        /// setter in this file writes these three separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsProjectionPpmSpecified(object correction)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)correction).projectionPPMSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsHeightReductionPpmSpecified(object correction)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)correction).heightReductionPPMSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsIndividualPpmSpecified(object correction)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)correction).individualPPMSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGeometricPpm(object correction, double value)
        {
            ((ITPSCorrection)correction).GeometricPPM = value;
        }

        /// <summary>
        /// Unlike the other correction getters, this one reads the domain ITPSCorrection, not the
        /// LandXML correction. It therefore returns whatever SetGeometricPpm last stored on that
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetGeometricPpm(object correction)
        {
            return ((ITPSCorrection)correction).GeometricPPM;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetProjectionPpm(object correction)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)correction).projectionPPM;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetHeightReductionPpm(object correction)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)correction).heightReductionPPM;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetIndividualPpm(object correction)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)correction).individualPPM;
        }

        /// <summary>
        /// The setup parameter means different objects in different accessors. Here and in the
        /// tpsSetupMethod readers it must be the LandXML instrument setup, while
        /// GetSetupApplication, SetSetupApplication and ApplyDeltaAngleRight require a domain
        /// ITPSInstrumentSetup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetupUniqueId(object setup)
        {
            return ((HexagonLandXMLSurveyInstrumentSetup)setup).uniqueID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetupApplication(object setup)
        {
            return ((ITPSInstrumentSetup)setup).SetupApplication;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTpsSetupMethodSpecified(object setup)
        {
            return ((HexagonLandXMLSurveyInstrumentSetup)setup).tpsSetupMethodSpecified;
        }

        /// <summary>
        /// The enum value is returned even when IsTpsSetupMethodSpecified is false, so it means
        /// something only after that flag has been checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TPSSetupMethodType GetTpsSetupMethod(object setup)
        {
            return ((HexagonLandXMLSurveyInstrumentSetup)setup).tpsSetupMethod;
        }

        /// <summary>
        /// Forwards to ConvertTpsSetupMethodType and returns its result unchanged, so the mapping
        /// rules live in that method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TPSSetupMethod ConvertToSetupMethod(TPSSetupMethodType method)
        {
            return ConvertTpsSetupMethodType(method);
        }

        /// <summary>
        /// Two setters write SetupMethod. This one casts to the concrete TPSSetupApplication class
        /// and rejects other ITPSSetupApplication implementations with InvalidCastException, while
        /// SetApplicationSetupMethod accepts any implementation of the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSetupMethod(object application, TPSSetupMethod method)
        {
            ((TPSSetupApplication)application).SetupMethod = method;
        }

        /// <summary>
        /// The application must implement ITPSSetupApplication or the cast throws. A null
        /// application passes the cast and is stored as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSetupApplication(object setup, object application)
        {
            ((ITPSInstrumentSetup)setup).SetupApplication = (ITPSSetupApplication)application;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetApplicationSetupMethod(object application, TPSSetupMethod method)
        {
            ((ITPSSetupApplication)application).SetupMethod = method;
        }

        /// <summary>
        /// Hands the domain setup to TPSMeasurementNumerics.SetDeltaAngleRight. The cast needs an
        /// ITPSInstrumentSetup, not the LandXML setup that GetSetupUniqueId takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyDeltaAngleRight(object setup)
        {
            TPSMeasurementNumerics.SetDeltaAngleRight((ITPSInstrumentSetup)setup);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTpsSetupResult(object setup)
        {
            return ((HexagonLandXMLSurveyInstrumentSetup)setup).TPSSetupResult;
        }

        /// <summary>
        /// Item comes back untyped. The accessors that follow each cast to one result class
        /// (resection, height-transfer, multiple-backsight or known-backsight), so the caller must
        /// pass the item only to the group that matches its runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetupResultItem(object setupResult)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)setupResult).Item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ResectionType GetResectionType(object resectionResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).resectionType;
        }

        /// <summary>
        /// Maps the LandXML ResectionType through ConvertSolutionKind. SetFreeStationSolutionKind
        /// is the accessor that stores such a kind on the application.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FreeStationSolutionKind ConvertToFreeStationSolutionKind(ResectionType resectionType)
        {
            return ConvertSolutionKind(resectionType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFreeStationSolutionKind(object application, FreeStationSolutionKind kind)
        {
            ((ITPSSetupApplication)application).FreeStationSolutionKind = kind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsHelmertHgtMethodSpecified(object resectionResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).helmertHgtMethodSpecified;
        }

        /// <summary>
        /// Returns the nested enum whether or not IsHelmertHgtMethodSpecified is true. Only a
        /// specified value is worth converting with ConvertToHeightWeightingKind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod GetHelmertHgtMethod(object resectionResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).helmertHgtMethod;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FreeStationHeightWeightingKind ConvertToHeightWeightingKind(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod method)
        {
            return ConvertHeightWeightingKind(method);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFreeStationHeightWeightingKind(object application, FreeStationHeightWeightingKind kind)
        {
            ((ITPSSetupApplication)application).FreeStationHeightWeightingKind = kind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCalcScaleSpecified(object resectionResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).calcScaleSpecified;
        }

        /// <summary>
        /// calcScale is a double field that is read even when absent, so IsCalcScaleSpecified
        /// decides whether the value may be passed to SetScale.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetCalcScale(object resectionResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).calcScale;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetScale(object application, double value)
        {
            ((ITPSSetupApplication)application).Scale = value;
        }

        /// <summary>
        /// scaleUsed has no Specified companion, so its value is read as it stands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsScaleUsed(object resectionResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).scaleUsed;
        }

        /// <summary>
        /// The calculation options are read and written through the ITPSSetupApplication property
        /// as one value. No single option is singled out here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SetupCalculationOptions GetSetupCalculationOptions(object application)
        {
            return ((ITPSSetupApplication)application).SetupCalculationOptions;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSetupCalculationOptions(object application, SetupCalculationOptions options)
        {
            ((ITPSSetupApplication)application).SetupCalculationOptions = options;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStationResults(object resectionResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).StationResults;
        }

        /// <summary>
        /// The station standard deviations are returned as object, unlike the double-typed
        /// orientation deviation. A caller that needs a number must convert them, for example with
        /// ParseDouble, which only accepts a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStdDevNorth(object stationResults)
        {
            return ((StationResultsType)stationResults).stdDevNorth;
        }

        /// <summary>
        /// double.Parse with a provider uses the Float and AllowThousands styles, so with an
        /// invariant-culture provider "0.0012" gives 0.0012. A null text throws
        /// ArgumentNullException, text that fits neither style throws FormatException, a non-string
        /// argument fails the cast first, and a null provider falls back to the current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ParseDouble(object text, object formatProvider)
        {
            return double.Parse((string)text, (IFormatProvider)formatProvider);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSdNorthing(object application, double value)
        {
            ((ITPSSetupApplication)application).SdNorthing = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStdDevEast(object stationResults)
        {
            return ((StationResultsType)stationResults).stdDevEast;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSdEasting(object application, double value)
        {
            ((ITPSSetupApplication)application).SdEasting = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStdDevHgt(object stationResults)
        {
            return ((StationResultsType)stationResults).stdDevHgt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSdHeight(object application, double value)
        {
            ((ITPSSetupApplication)application).SdHeight = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOrientationResults(object resectionResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).OrientationResults;
        }

        /// <summary>
        /// The orientation deviation is already a double with no Specified flag, so it can go
        /// straight to SetSdHorizontalAngle without parsing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetStdDevHzOrientation(object orientationResults)
        {
            return ((OrientationResultsType)orientationResults).stdDevHzOrientation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSdHorizontalAngle(object application, double value)
        {
            ((ITPSSetupApplication)application).SdHorizontalAngle = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBacksightResults(object resectionResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)resectionResults).BacksightResults;
        }

        /// <summary>
        /// The cast accepts only BacksightResultsType instances, and the id is returned untyped
        /// without being interpreted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBacksightId(object backsight)
        {
            return ((BacksightResultsType)backsight).id;
        }

        /// <summary>
        /// Height-transfer results have a height part and a backsight part. The height part's
        /// deviation is read through GetHeightResultsStdDevHgt, which casts to HeightResultsType
        /// rather than StationResultsType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeightTransferHeightResults(object heightTransferResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)heightTransferResults).HeightResults;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeightResultsStdDevHgt(object heightResults)
        {
            return ((HeightResultsType)heightResults).stdDevHgt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeightTransferBacksightResults(object heightTransferResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)heightTransferResults).BacksightResults;
        }

        /// <summary>
        /// Multiple-backsight results carry their own calcScale, calcScaleSpecified and scaleUsed
        /// fields, separate from those on resection results. A resection object passed here fails
        /// the cast, so each result kind needs its own accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsMultipleCalcScaleSpecified(object multipleBacksightResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).calcScaleSpecified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMultipleCalcScale(object multipleBacksightResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).calcScale;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsMultipleScaleUsed(object multipleBacksightResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).scaleUsed;
        }

        /// <summary>
        /// useHgtTransfer is a plain bool with no Specified flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UsesHgtTransfer(object multipleBacksightResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).useHgtTransfer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMultipleHeightResults(object multipleBacksightResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).HeightResults;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMultipleOrientationResults(object multipleBacksightResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).OrientationResults;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMultipleBacksightResults(object multipleBacksightResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)multipleBacksightResults).BacksightResults;
        }

        /// <summary>
        /// Known-backsight deltas are doubles read without any Specified check.
        /// SetDeltaHorizontalDistance and SetDeltaHeight are the setters that write such values to
        /// an observation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetKnownDeltaHzDist(object knownResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)knownResults).deltaHzDist;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDeltaHorizontalDistance(object observation, double value)
        {
            ((ITPSSetupObservation)observation).DeltaHorizontalDistance = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetKnownDeltaHgt(object knownResults)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)knownResults).deltaHgt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDeltaHeight(object observation, double value)
        {
            ((ITPSSetupObservation)observation).DeltaHeight = value;
        }

        /// <summary>
        /// Per-backsight distance and height deltas come back as object, while deltaHz is a double
        /// guarded by deltaHzSpecified. The two kinds therefore need different handling before they
        /// reach the observation setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBacksightDeltaHzDist(object backsight)
        {
            return ((BacksightResultsType)backsight).deltaHzDist;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBacksightDeltaHgt(object backsight)
        {
            return ((BacksightResultsType)backsight).deltaHgt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBacksightDeltaHzSpecified(object backsight)
        {
            return ((BacksightResultsType)backsight).deltaHzSpecified;
        }

        /// <summary>
        /// Returns deltaHz even when deltaHzSpecified is false, so check
        /// IsBacksightDeltaHzSpecified before calling SetDeltaAzimuth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetBacksightDeltaHz(object backsight)
        {
            return ((BacksightResultsType)backsight).deltaHz;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDeltaAzimuth(object observation, double value)
        {
            ((ITPSSetupObservation)observation).DeltaAzimuth = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UseKind GetBacksightUseKind(object backsight)
        {
            return ((BacksightResultsType)backsight).useKind;
        }

        /// <summary>
        /// Forwards the LandXML UseKind to ConvertTargetUsage, and SetFreeStationTargetUsage stores
        /// the result on an observation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FreeStationTargetUsage ConvertToTargetUsage(UseKind useKind)
        {
            return ConvertTargetUsage(useKind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFreeStationTargetUsage(object observation, FreeStationTargetUsage usage)
        {
            ((ITPSSetupObservation)observation).FreeStationTargetUsage = usage;
        }

        /// <summary>
        /// TargetSource and TargetPosition are separate properties. The source takes the
        /// ITechnicalPoint itself, and the position is read from it by GetTechnicalPointPosition2,
        /// whose cast needs the concrete TechnicalPoint class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTargetSource(object observation, object technicalPoint)
        {
            ((ITPSSetupObservation)observation).TargetSource = (ITechnicalPoint)technicalPoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTechnicalPointPosition2(object technicalPoint)
        {
            return ((TechnicalPoint)technicalPoint).Position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTargetPosition(object observation, object position)
        {
            ((ITPSSetupObservation)observation).TargetPosition = (IPosition)position;
        }

        /// <summary>
        /// targetPntRef and tpsCorrectionRef are references carried on the raw LandXML observation.
        /// They are returned untyped and are not resolved here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTargetPntRef(object rawObservation)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).targetPntRef;
        }

        /// <summary>
        /// Calls TargetTechnicalPoint on the IMeasurement and returns the result untyped. To be
        /// used with SetTargetSource, that result must implement ITechnicalPoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTargetTechnicalPoint(object measurement)
        {
            return ((IMeasurement)measurement).TargetTechnicalPoint();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTpsCorrectionRef(object rawObservation)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).tpsCorrectionRef;
        }

        /// <summary>
        /// The correction must implement the domain ITPSCorrection, and the measurement must
        /// implement ITPSMeasurement, or the matching cast throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCorrection(object measurement, object correction)
        {
            ((ITPSMeasurement)measurement).Correction = (ITPSCorrection)correction;
        }

        /// <summary>
        /// Reads only the ATR mode flag, following the same Specified pattern as the correction and
        /// setup flags above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAtrModeSpecified(object rawObservation)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)rawObservation).atrModeSpecified;
        }
    }
}
