/*
 * Connects deserialized Hexagon LandXML 1.5 survey objects to the Sprout DOM through small static
 * accessors that take and return object. Getters cast their argument to a Hexagon survey type or a
 * DOM type and return one member, often with a paired ...Specified getter that says whether an
 * optional value is present. Convert... methods map Hexagon enums to DOM enums, and setters ending
 * in _d cast a target and assign one property. A caller therefore chains read, check the flag,
 * convert, then write. A wrong runtime type throws InvalidCastException at the cast, and most
 * getters throw on a null source when they read its member.
 */
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Data.LandXml.HeXml.V15;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility.Collections;

    /// <summary>
    /// Implements import of Hexagon flavor of LandXML, version 1.5.
    /// </summary>
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Delegates to the ToPressure extension with unit b, which does the unit handling; no
        /// range check or default unit is added here.
        /// </summary>
        internal static double GetPressure(double a, PressureUnit b)
        {
            return a.ToPressure(b);
        }

        /// <summary>
        /// Stores the pressure as given, so any unit conversion must already have happened; the
        /// target must implement ITPSCorrection or the cast throws.
        /// </summary>
        internal static void Pressure_d(object target, double pressureValue)
        {
            ((ITPSCorrection)target).Pressure = pressureValue;
        }

        /// <summary>
        /// Tells whether the optional refraction coefficient was present; refractionCoefficient
        /// below returns the field whether or not this is true, so check this first.
        /// </summary>
        internal static bool refractionCoefficientSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)obj).refractionCoefficientSpecified;
        }

        internal static decimal refractionCoefficient(object obj)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)obj).refractionCoefficient;
        }

        /// <summary>
        /// Plain explicit decimal-to-double cast with no scaling: 0.13m becomes the double nearest
        /// 0.13, so tiny rounding is possible but the magnitude is unchanged.
        /// </summary>
        internal static double RefractionCoefficientPpm(decimal a)
        {
            return (double)a;
        }

        /// <summary>
        /// Writes the converted coefficient onto the correction; the value is stored as is, with no
        /// range check.
        /// </summary>
        internal static void RefractionCoefficientPpm_d(object target, double value)
        {
            ((ITPSCorrection)target).RefractionCoefficient = value;
        }

        internal static bool atmosphericPPMSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)obj).atmosphericPPMSpecified;
        }

        internal static double atmosphericPPM(object obj)
        {
            return System.Convert.ToDouble(((HexagonLandXMLSurveyTPSCorrection)obj).atmosphericPPM);
        }

        internal static void AtmosphericPPM_d(object target, double value)
        {
            ((ITPSCorrection)target).AtmosphericPPM = value;
        }

        /// <summary>
        /// Unlike the other ppm values, projectionPPM has no ...Specified accessor here, so it is
        /// always read and converted the same way.
        /// </summary>
        internal static double projectionPPM(object obj)
        {
            return System.Convert.ToDouble(((HexagonLandXMLSurveyTPSCorrection)obj).projectionPPM);
        }

        /// <summary>
        /// Only the presence flag for the height-reduction ppm is exposed here; no value getter for
        /// it appears in this class part.
        /// </summary>
        internal static bool heightReductionPPMSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)obj).heightReductionPPMSpecified;
        }

        internal static bool individualPPMSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)obj).individualPPMSpecified;
        }

        internal static double individualPPM(object obj)
        {
            return System.Convert.ToDouble(((HexagonLandXMLSurveyTPSCorrection)obj).individualPPM);
        }

        /// <summary>
        /// The argument must be exactly a List&lt;double&gt;; any other collection type fails the
        /// cast.
        /// </summary>
        internal static int count(object obj)
        {
            return ((System.Collections.Generic.List<double>)obj).Count;
        }

        /// <summary>
        /// Needs a double[], not a list; how the parts merge into one figure is decided by
        /// PPM.Combine, and this wrapper only casts.
        /// </summary>
        internal static double CombinePpm(object obj)
        {
            return PPM.Combine((double[])obj);
        }

        internal static void GeometricPPM_d(object target, double value)
        {
            ((ITPSCorrection)target).GeometricPPM = value;
        }

        /// <summary>
        /// Returns the raw observation's correction reference untouched as an object; turning it
        /// into an ITPSCorrection for CorrectionToTarget_d is left to the caller.
        /// </summary>
        internal static object tpsCorrectionRef(object source)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)source).tpsCorrectionRef;
        }

        /// <summary>
        /// A null correction passes the cast and clears the measurement's correction; a non-null
        /// object of another type throws.
        /// </summary>
        internal static void CorrectionToTarget_d(object target, object correction)
        {
            ((ITPSMeasurement)target).Correction = (ITPSCorrection)correction;
        }

        internal static bool atrModeSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).atrModeSpecified;
        }

        /// <summary>
        /// Returns the Hexagon enum; it has to go through ConvertAtrMode before AtrMode_d, which
        /// accepts only the DOM enum.
        /// </summary>
        internal static HeXml.V15.ATRMode atrMode(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).atrMode;
        }

        /// <summary>
        /// Delegates to ToAtrMode, so the mapping between the two enums lives there.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Tps.ATRMode ConvertAtrMode(HeXml.V15.ATRMode hexagonAtrMode)
        {
            return ToAtrMode(hexagonAtrMode);
        }

        internal static void AtrMode_d(object target, Alrinor.Sprout.Dom.Tps.ATRMode value)
        {
            ((ITPSInstrumentMeasurement)target).ATRMode = value;
        }

        internal static bool edmKindSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).edmKindSpecified;
        }

        /// <summary>
        /// Returns the Hexagon EDMType, which ConvertEdmKind maps to the DOM EDMKind expected by
        /// EdmKind_d.
        /// </summary>
        internal static EDMType edmKind(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).edmKind;
        }

        internal static Alrinor.Sprout.Dom.Tps.EDMKind ConvertEdmKind(EDMType hexagonEdmKind)
        {
            return ToEdmKind(hexagonEdmKind);
        }

        internal static void EdmKind_d(object target, Alrinor.Sprout.Dom.Tps.EDMKind value)
        {
            ((ITPSInstrumentMeasurement)target).EDMKind = value;
        }

        internal static bool edmModeSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).edmModeSpecified;
        }

        internal static HeXml.V15.EDMMode edmMode(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).edmMode;
        }

        /// <summary>
        /// Delegates to ToEdmMode; no matching setter appears in this class part, so the converted
        /// value is assigned elsewhere.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Tps.EDMMode ConvertEdmMode(HeXml.V15.EDMMode hexagonEdmMode)
        {
            return ToEdmMode(hexagonEdmMode);
        }

        /// <summary>
        /// Only the flag is exposed for the length inclination, while the cross inclination has
        /// both flag and value.
        /// </summary>
        internal static bool inclinationLengthSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).
                inclinationLengthSpecified;
        }

        internal static bool inclinationCrossSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).
                inclinationCrossSpecified;
        }

        internal static double inclinationCross(object obj)
        {
            return System.Convert.ToDouble(((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).
                inclinationCross);
        }

        /// <summary>
        /// The inclination arrives as an object and is cast to IInclination; null clears it.
        /// </summary>
        internal static void Inclination_d(object target, object inclination)
        {
            ((ITPSInstrumentMeasurement)target).Inclination = (IInclination)inclination;
        }

        internal static bool meanFaceSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).meanFaceSpecified;
        }

        /// <summary>
        /// Returns the raw bool; FaceKind_d takes the DOM FaceKind, so the mapping from this flag
        /// is done by the caller.
        /// </summary>
        internal static bool meanFace(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).meanFace;
        }

        internal static void FaceKind_d(object target, Alrinor.Sprout.Dom.Tps.FaceKind value)
        {
            ((ITPSInstrumentMeasurement)target).FaceKind = value;
        }

        /// <summary>
        /// Reads through IMeasurement, so any measurement implementation works, unlike Target_d
        /// which needs the concrete MeasurementEntity.
        /// </summary>
        internal static object MeasurementTarget(object source)
        {
            return ((IMeasurement)source).Target;
        }

        internal static double HorizontalDistance(object obj)
        {
            return ((ITPSMeasurement)obj).HorizontalDistance;
        }

        /// <summary>
        /// The vertical distance is written on the ITPSMeasurement interface; no relation to
        /// HorizontalDistance is enforced here.
        /// </summary>
        internal static void VerticalDistance_d(object target, double value)
        {
            ((ITPSMeasurement)target).VerticalDistance = value;
        }

        /// <summary>
        /// Reads through the ITechnicalPoint interface; TechnicalPointRole_d writes the same
        /// property but needs the concrete TechnicalPoint.
        /// </summary>
        internal static PointRole pointRole(object obj)
        {
            return ((ITechnicalPoint)obj).PointRole;
        }

        internal static void PointRole_d(object target, PointRole value)
        {
            ((ITechnicalPoint)target).PointRole = value;
        }

        #region TPSInstrumentSetup

        /// <summary>
        /// Gives back the setup's application object, which is the target that SetupMethod_d,
        /// Scale_d and the other application setters write into.
        /// </summary>
        internal static object SetupApplication(object obj)
        {
            return ((ITPSInstrumentSetup)obj).SetupApplication;
        }

        internal static bool tpsSetupMethodSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetup)obj).tpsSetupMethodSpecified;
        }

        /// <summary>
        /// Read as the Hexagon TPSSetupMethodType; check tpsSetupMethodSpecified first, then
        /// convert with ConvertTpsSetupMethod.
        /// </summary>
        internal static TPSSetupMethodType tpsSetupMethod(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetup)obj).tpsSetupMethod;
        }

        internal static TPSSetupMethod ConvertTpsSetupMethod(TPSSetupMethodType hexagonTpsSetupMethod)
        {
            return ToTpsSetupMethod(hexagonTpsSetupMethod);
        }

        /// <summary>
        /// Attaches an application to the setup; the value must implement ITPSSetupApplication, and
        /// null passes the cast.
        /// </summary>
        internal static void SetupApplication_d(object target, object value)
        {
            ((ITPSInstrumentSetup)target).SetupApplication = (ITPSSetupApplication)value;
        }

        /// <summary>
        /// Writes onto the application, not the setup, so the application must be obtained or
        /// attached before this call.
        /// </summary>
        internal static void SetupMethod_d(object target, TPSSetupMethod value)
        {
            ((ITPSSetupApplication)target).SetupMethod = value;
        }

        /// <summary>
        /// Takes no value: the whole setup goes to TPSSetupNumerics.SetDeltaAngleRight, so any
        /// effect comes from that method.
        /// </summary>
        internal static void DeltaAngle_d(object target)
        {
            TPSSetupNumerics.SetDeltaAngleRight((ITPSInstrumentSetup)target);
        }

        #endregion

        #region HexagonLandXMLSurveyInstrumentSetupTPSSetupResult

        /// <summary>
        /// Returns the setup's result block, whose Item getter yields the body; its runtime type
        /// decides which group of getters below (resection, height transfer, multiple backsight,
        /// known backsight) can be used.
        /// </summary>
        internal static object TPSSetupResult(object hexagonLandXmlSurveyInstrumentSetup)
        {
            return ((HexagonLandXMLSurveyInstrumentSetup)hexagonLandXmlSurveyInstrumentSetup).TPSSetupResult;
        }

        /// <summary>
        /// Returns the body as object; each later getter casts it to its own results type and
        /// throws if the wrong one is chosen.
        /// </summary>
        internal static object Item(object hexagonLandXmlSurveyInstrumentSetupTpsSetupResult)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)
                hexagonLandXmlSurveyInstrumentSetupTpsSetupResult).Item;
        }

        internal static ResectionType resectionType(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)obj).resectionType;
        }

        /// <summary>
        /// Delegates to ToFreeStationSolutionKind; FreeStationSolutionKind_d then stores the result
        /// on the application.
        /// </summary>
        internal static FreeStationSolutionKind ConvertFreeStationSolutionKind(
            ResectionType resectionType)
        {
            return ToFreeStationSolutionKind(resectionType);
        }

        internal static void FreeStationSolutionKind_d(object target,
            FreeStationSolutionKind value)
        {
            ((ITPSSetupApplication)target).FreeStationSolutionKind = value;
        }

        internal static bool helmertHgtMethodSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)obj).
                helmertHgtMethodSpecified;
        }

        /// <summary>
        /// Returns the nested Hexagon enum; read it only when helmertHgtMethodSpecified is true,
        /// then map it with ConvertFreeStationHeightWeightingKind.
        /// </summary>
        internal static HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod
            helmertHgtMethod(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)obj).
                helmertHgtMethod;
        }

        internal static FreeStationHeightWeightingKind ConvertFreeStationHeightWeightingKind(
           HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod)
        {
            return ToFreeStationHeightWeightingKind(hexagonHelmertHgtMethod);
        }

        internal static void FreeStationHeightWeightingKind_d(object target,
            FreeStationHeightWeightingKind value)
        {
            ((ITPSSetupApplication)target).FreeStationHeightWeightingKind = value;
        }

        internal static bool calcScaleSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)obj).
                calcScaleSpecified;
        }

        /// <summary>
        /// Reads calcScale without checking calcScaleSpecified; Scale_d stores it on the
        /// application.
        /// </summary>
        internal static double resectionCalcScale(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)obj).calcScale;
        }

        internal static void Scale_d(object target, double value)
        {
            ((ITPSSetupApplication)target).Scale = value;
        }

        /// <summary>
        /// A plain bool; SetupCalculationOptions_d takes a built SetupCalculationOptions value, so
        /// turning this flag into options is up to the caller.
        /// </summary>
        internal static bool scaleUsed(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)obj).scaleUsed;
        }

        internal static void SetupCalculationOptions_d(object target,
            SetupCalculationOptions value)
        {
            ((ITPSSetupApplication)target).SetupCalculationOptions = value;
        }

        /// <summary>
        /// Returned as object, not a number; it goes through Parse before SdNorthing_d, which needs
        /// a double.
        /// </summary>
        internal static object stdDevNorth(object obj)
        {
            return ((StationResultsType)obj).stdDevNorth;
        }

        internal static object StationResults(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)obj).
                StationResults;
        }

        /// <summary>
        /// obj must be a string and formatProvider an IFormatProvider. With InvariantCulture the
        /// text "0.0015" gives 0.0015; the provider decides the decimal separator. Null text throws
        /// ArgumentNullException and non-numeric text FormatException.
        /// </summary>
        internal static double Parse(object obj, object formatProvider)
        {
            return double.Parse((string)obj, (IFormatProvider)formatProvider);
        }

        internal static void SdNorthing_d(object target, double value)
        {
            ((ITPSSetupApplication)target).SdNorthing = value;
        }

        internal static object stdDevEast(object obj)
        {
            return ((StationResultsType)obj).stdDevEast;
        }

        internal static void SdEasting_d(object target, double value)
        {
            ((ITPSSetupApplication)target).SdEasting = value;
        }

        /// <summary>
        /// Height standard deviation of the station results, as an object; it needs Parse before
        /// SdHeight_d.
        /// </summary>
        internal static object stationStdDevHgt(object obj)
        {
            return ((StationResultsType)obj).stdDevHgt;
        }

        internal static void SdHeight_d(object target, double value)
        {
            ((ITPSSetupApplication)target).SdHeight = value;
        }

        internal static object ResectionOrientationResults(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)obj).
                OrientationResults;
        }

        /// <summary>
        /// Already a double, so unlike the station deviations it goes straight to
        /// SdHorizontalAngle_d.
        /// </summary>
        internal static double stdDevHzOrientation(object obj)
        {
            return ((OrientationResultsType)obj).stdDevHzOrientation;
        }

        internal static void SdHorizontalAngle_d(object target, double value)
        {
            ((ITPSSetupApplication)target).SdHorizontalAngle = value;
        }

        /// <summary>
        /// Backsight id as an object; nothing here matches it to a point.
        /// </summary>
        internal static object id(object obj)
        {
            return ((BacksightResultsType)obj).id;
        }

        /// <summary>
        /// Height transfer results expose height and backsight sub-results through separate
        /// getters, each cast to the height transfer type.
        /// </summary>
        internal static object HeightTransferHeightResults(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)obj).
                HeightResults;
        }

        /// <summary>
        /// Height-results deviation as an object; the same parse-then-set path as the station
        /// deviations applies.
        /// </summary>
        internal static object heightStdDevHgt(object obj)
        {
            return ((HeightResultsType)obj).stdDevHgt;
        }

        internal static object HeightTransferBacksightResults(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)obj).
                BacksightResults;
        }

        /// <summary>
        /// Unlike the resection scale, this calcScale has no Specified flag here and is read
        /// directly.
        /// </summary>
        internal static double multipleBacksightCalcScale(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)obj).
                calcScale;
        }

        /// <summary>
        /// Plain bool on the multiple-backsight results; how it affects the height transfer is
        /// decided by the caller.
        /// </summary>
        internal static bool useHgtTransfer(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)obj).
                useHgtTransfer;
        }

        internal static object MultipleBacksightHeightResults(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)obj).
                HeightResults;
        }

        internal static object MultipleBacksightOrientationResults(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)obj).
                OrientationResults;
        }

        internal static object MultipleBacksightBacksightResults(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)obj).
                BacksightResults;
        }

        /// <summary>
        /// The known-backsight deltaHzDist is already a double, while backsightDeltaHzDist below
        /// returns an object that must be parsed before DeltaHorizontalDistance_d.
        /// </summary>
        internal static double knownBacksightDeltaHzDist(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)obj).
                deltaHzDist;
        }

        internal static object backsightDeltaHzDist(object obj)
        {
            return ((BacksightResultsType)obj).deltaHzDist;
        }

        /// <summary>
        /// Writes onto a setup observation, not the application, so the caller targets one
        /// observation per backsight.
        /// </summary>
        internal static void DeltaHorizontalDistance_d(object target, double value)
        {
            ((ITPSSetupObservation)target).DeltaHorizontalDistance = value;
        }

        /// <summary>
        /// Height difference as an object; it needs parsing to a double for DeltaHeight_d.
        /// </summary>
        internal static object deltaHgt(object obj)
        {
            return ((BacksightResultsType)obj).deltaHgt;
        }

        internal static void DeltaHeight_d(object target, double value)
        {
            ((ITPSSetupObservation)target).DeltaHeight = value;
        }

        /// <summary>
        /// Tells whether deltaHz is present; deltaHz returns the field regardless.
        /// </summary>
        internal static bool deltaHzSpecified(object obj)
        {
            return ((BacksightResultsType)obj).deltaHzSpecified;
        }

        internal static double deltaHz(object obj)
        {
            return ((BacksightResultsType)obj).deltaHz;
        }

        internal static void DeltaAzimuth_d(object target, double value)
        {
            ((ITPSSetupObservation)target).DeltaAzimuth = value;
        }

        internal static UseKind useKind(object obj)
        {
            return ((BacksightResultsType)obj).useKind;
        }

        /// <summary>
        /// Delegates to ToFreeStationTargetUsage to map the Hexagon use kind.
        /// </summary>
        internal static FreeStationTargetUsage ConvertFreeStationTargetUsage(UseKind useKind)
        {
            return ToFreeStationTargetUsage(useKind);
        }

        /// <summary>
        /// The value must implement ITechnicalPoint; null passes the cast and clears the source.
        /// </summary>
        internal static void TargetSource_d(object target, object value)
        {
            ((ITPSSetupObservation)target).TargetSource = (ITechnicalPoint)value;
        }

        #endregion

        #region TPSTarget

        internal static object Reflector(object obj)
        {
            return ((ITPSTarget)obj).Reflector;
        }

        /// <summary>
        /// Assigns the reflector on the target; the value must implement ITPSReflector.
        /// </summary>
        internal static void Reflector_d(object target, object value)
        {
            ((ITPSTarget)target).Reflector = (ITPSReflector)value;
        }

        #endregion

        #region TPSReflector

        internal static bool reflectorConstantSpecified(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).
                reflectorConstantSpecified;
        }

        internal static double reflectorConstant(object obj)
        {
            return System.Convert.ToDouble(((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).
                reflectorConstant);
        }

        /// <summary>
        /// The name comes from the raw observation as an object, while TPSReflectorName and
        /// ITPSReflectorName read it from a DOM reflector.
        /// </summary>
        internal static object reflectorName(object obj)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).reflectorName;
        }

        /// <summary>
        /// Needs the concrete TPSReflector; ITPSReflectorName reads the same property through the
        /// interface and works for any implementation.
        /// </summary>
        internal static object TPSReflectorName(object obj)
        {
            return ((TPSReflector)obj).Name;
        }

        /// <summary>
        /// Calls the ReflectorConstant method on ISetup rather than reading a stored field.
        /// </summary>
        internal static double SetupReflectorConstant(object obj)
        {
            return ((ISetup)obj).ReflectorConstant();
        }

        internal static object ITPSReflectorName(object obj)
        {
            return ((ITPSReflector)obj).Name;
        }

        #endregion

        /// <summary>
        /// Traverse result getters below all cast to the traverse application type and read either
        /// an ID, a presence flag or a value.
        /// </summary>
        internal static object TravTPSSetupID(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravTPSSetupID;
        }

        internal static object TravPointID(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravPointID;
        }

        internal static object InstrumentSetup(object obj)
        {
            return ((ITPSTraverseSetup)obj).InstrumentSetup;
        }

        /// <summary>
        /// Needs the concrete TPSTraverseSetup, while InstrumentSetup reads through
        /// ITPSTraverseSetup.
        /// </summary>
        internal static void TPSTraverseSetup_d(object target, object value)
        {
            ((TPSTraverseSetup)target).InstrumentSetup = (ITPSInstrumentSetup)value;
        }

        internal static bool IsTpsMeasured(object point)
        {
            return ((ITechnicalPoint)point).IsTpsMeasured();
        }

        /// <summary>
        /// Only Groupable targets accept a data source; the value must implement IDataSource.
        /// </summary>
        internal static void DataSource_d(object target, object value)
        {
            ((Groupable)target).DataSource = (IDataSource)value;
        }

        /// <summary>
        /// Needs a concrete MeasurementEntity and an ISetup value; null clears the target.
        /// </summary>
        internal static void Target_d(object target, object value)
        {
            ((MeasurementEntity)target).Target = (ISetup)value;
        }

        internal static void TechnicalPointRole_d(object target, PointRole value)
        {
            ((TechnicalPoint)target).PointRole = value;
        }

        internal static object Correction(object obj)
        {
            return ((ITPSMeasurement)obj).Correction;
        }

        /// <summary>
        /// Same property as CorrectionToTarget_d but requires the concrete TPSMeasurement.
        /// </summary>
        internal static void TPSCorrection_d(object target, object value)
        {
            ((TPSMeasurement)target).Correction = (ITPSCorrection)value;
        }

        internal static DateTime MeasurementDateTime(object obj)
        {
            return ((IMeasurement)obj).DateTime;
        }

        /// <summary>
        /// Writes the timestamp on the concrete MeasurementEntity, while MeasurementDateTime reads
        /// it through IMeasurement.
        /// </summary>
        internal static void DateTime_d(object target, DateTime value)
        {
            ((MeasurementEntity)target).DateTime = value;
        }

        /// <summary>
        /// Counts the items in a ChunkedCollectionBase of measurements; other collection types fail
        /// the cast.
        /// </summary>
        internal static int MeasurementCount(object obj)
        {
            return ((ChunkedCollectionBase<IMeasurement>)obj).Count;
        }

        internal static bool TravAllSetsMeanHzSpecified(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravAllSetsMeanHzSpecified;
        }

        /// <summary>
        /// Read regardless of TravAllSetsMeanHzSpecified; HorizontalAngle_d stores it on a concrete
        /// TPSMeasurement.
        /// </summary>
        internal static double TravAllSetsMeanHz(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravAllSetsMeanHz;
        }

        internal static void HorizontalAngle_d(object target, double value)
        {
            ((TPSMeasurement)target).HorizontalAngle = value;
        }

        /// <summary>
        /// Only the flag is exposed for the mean azimuth; OrientationAzimuth reads the value from
        /// the setup.
        /// </summary>
        internal static bool TravAllSetsMeanAzimuthSpecified(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).
                TravAllSetsMeanAzimuthSpecified;
        }

        /// <summary>
        /// Needs the concrete TPSInstrumentSetup.
        /// </summary>
        internal static double OrientationAzimuth(object obj)
        {
            return ((TPSInstrumentSetup)obj).OrientationAzimuth;
        }

        internal static bool TravAllSetsMeanVertSpecified(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravAllSetsMeanVertSpecified;
        }

        internal static double TravAllSetsMeanVert(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravAllSetsMeanVert;
        }

        internal static void VerticalAngle_d(object target, double value)
        {
            ((TPSMeasurement)target).VerticalAngle = value;
        }

        /// <summary>
        /// Only the flag exists here for the mean distance; SlopeDistance_d receives the value from
        /// elsewhere.
        /// </summary>
        internal static bool TravAllSetsMeanDistSpecified(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravAllSetsMeanDistSpecified;
        }

        internal static void SlopeDistance_d(object target, double value)
        {
            ((TPSMeasurement)target).SlopeDistance = value;
        }

        internal static bool TravHzArcStdDevSpecified(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravHzArcStdDevSpecified;
        }

        /// <summary>
        /// Returned as is; check TravHzArcStdDevSpecified first.
        /// </summary>
        internal static double TravHzArcStdDev(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravHzArcStdDev;
        }

        internal static bool TravVStdDevSpecified(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravVStdDevSpecified;
        }

        /// <summary>
        /// Requires a concrete TPSReducedMeasurement, narrower than the TPSMeasurement used by the
        /// angle setters.
        /// </summary>
        internal static void SdVerticalAngle_d(object target, double value)
        {
            ((TPSReducedMeasurement)target).SdVerticalAngle = value;
        }

        internal static bool TravDistStdDevSpecified(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravDistStdDevSpecified;
        }

        /// <summary>
        /// Read regardless of TravDistStdDevSpecified.
        /// </summary>
        internal static double TravDistStdDev(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravDistStdDev;
        }

        /// <summary>
        /// Backsight and Foresight_d both take an ITPSMeasurement on the traverse setup; null
        /// passes the cast.
        /// </summary>
        internal static void Backsight_d(object target, object value)
        {
            ((ITPSTraverseSetup)target).Backsight = (ITPSMeasurement)value;
        }

        internal static void Foresight_d(object target, object value)
        {
            ((ITPSTraverseSetup)target).Foresight = (ITPSMeasurement)value;
        }

        internal static bool TravUnadjustAngMiscSpecified(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravUnadjustAngMiscSpecified;
        }

        /// <summary>
        /// Read regardless of TravUnadjustAngMiscSpecified; AngularMisclosure_d then stores it on
        /// an ITPSTraverseResult.
        /// </summary>
        internal static double TravUnadjustAngMisc(object obj)
        {
            return ((HexagonLandXMLApplicationResultsApplicationTraverse)obj).TravUnadjustAngMisc;
        }

        internal static void AngularMisclosure_d(object target, double value)
        {
            ((ITPSTraverseResult)target).AngularMisclosure = value;
        }
    }
}
