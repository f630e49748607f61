/*
 * Copies traverse, station-setup, backsight, correction and raw-observation values from the Sprout
 * domain model into the generated HeXml 1.8 LandXML classes, one property per static accessor.
 * Each getter casts an object to a domain interface or class and returns one property; each setter
 * casts a target to a V18 element type and assigns one field. Because everything is typed object,
 * callers chain them: a measurement's Correction feeds the correction getters, and a setup's
 * TransformationParam feeds the Helmert 3D getters, whose vectors are split across per-axis
 * setters. Nothing is kept between calls: a wrong runtime type throws InvalidCastException, and a
 * null source or target throws NullReferenceException on member access. Optional XML fields pair a
 * value setter with a ...Specified flag setter, and by the XmlSerializer convention the value is
 * written only when its flag is true.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Survey = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurvey;
using SurveyInstrumentSetup = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetup;
using SurveyInstrumentSetupRawObservation = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation;
using SurveyInstrumentSetupTPSSetupResult = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResult;
using SurveyInstrumentSetupTPSSetupResultHeightTransferResults = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults;
using SurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults;
using SurveyInstrumentSetupTPSSetupResultKnownBacksightResults = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults;
using SurveyInstrumentSetupTPSSetupResultMultipleBacksightResults = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults;
using SurveyInstrumentSetupTPSSetupResultOrientateObjectResults = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults;
using SurveyTpsCorrection = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom.Extended;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Reads the adjustment method as the domain enum, but SetTraverseHzAdjustMethod accepts
        /// only a string, so the caller must turn this enum into text between the two calls.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseAdjustmentMethod GetTraverseAdjustmentMethod(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)source).AdjustmentMethod;
        }
        /// <summary>
        /// The value must be a string or null; a TPSTraverseAdjustmentMethod boxed as object is not
        /// formatted here and throws InvalidCastException at the cast.
        /// </summary>
        internal static void SetTraverseHzAdjustMethod(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)target).TravHzAdjustMethod = (System.String)value;
        }
        /// <summary>
        /// The 2D Helmert rotation is returned as stored, and SetTraverseHelmertRotationAngle
        /// copies the double as is, so any angle-unit change has to happen in the caller between
        /// them.
        /// </summary>
        internal static double GetHelmert2DRotation(object source)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)source).Rotation;
        }
        internal static void SetTraverseHelmertRotationAngle(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)target).Trav2DHlmrtRotAngle = value;
        }
        /// <summary>
        /// Stores the north component of the 2D Helmert shift on the traverse element without any
        /// unit change.
        /// </summary>
        internal static void SetTraverseHelmertNorthShift(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)target).Trav2DHlmrtNorthShft = value;
        }
        /// <summary>
        /// Flag for the optional east shift; while it is false, a value stored by
        /// SetTraverseHelmertEastShift stays out of the written XML.
        /// </summary>
        internal static void SetTraverseHelmertEastShiftSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)target).Trav2DHlmrtEastShftSpecified = value;
        }
        internal static void SetTraverseHelmertEastShift(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)target).Trav2DHlmrtEastShft = value;
        }
        /// <summary>
        /// The 2D scale goes to SetTraverseHelmertScaleFactor, and
        /// SetTraverseHelmertScaleFactorSpecified must be set to true for it to appear.
        /// </summary>
        internal static double GetHelmert2DScale(object source)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)source).Scale;
        }
        internal static void SetTraverseHelmertScaleFactorSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)target).Trav2DHlmrtScaleFactSpecified = value;
        }
        internal static void SetTraverseHelmertScaleFactor(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse)target).Trav2DHlmrtScaleFact = value;
        }
        /// <summary>
        /// Returns TargetSource as object; if it is passed on to SetBacksightResultId, it must be a
        /// string or null, because that setter casts with (System.String) and any other type
        /// throws.
        /// </summary>
        internal static object GetSetupObservationTargetSource(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupObservation)source).TargetSource;
        }
        /// <summary>
        /// Null is accepted and leaves id unset, while a non-string value such as a boxed number
        /// throws InvalidCastException instead of being converted.
        /// </summary>
        internal static void SetBacksightResultId(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.BacksightResultsType)target).id = (System.String)value;
        }
        /// <summary>
        /// Delta horizontal distance of one setup observation, which is written through
        /// SetBacksightDeltaHzDist together with its Specified flag.
        /// </summary>
        internal static double GetSetupObservationDeltaHorizontalDistance(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupObservation)source).DeltaHorizontalDistance;
        }
        internal static void SetBacksightDeltaHzDist(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.BacksightResultsType)target).deltaHzDist = value;
        }
        /// <summary>
        /// Without this flag set to true, the deltaHzDist value stored above is left out of the
        /// serialized backsight.
        /// </summary>
        internal static void SetBacksightDeltaHzDistSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.BacksightResultsType)target).deltaHzDistSpecified = value;
        }
        /// <summary>
        /// Delta height is copied as a raw double into deltaHgt by SetBacksightDeltaHeight.
        /// </summary>
        internal static double GetSetupObservationDeltaHeight(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupObservation)source).DeltaHeight;
        }
        internal static void SetBacksightDeltaHeight(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.BacksightResultsType)target).deltaHgt = value;
        }
        /// <summary>
        /// The domain delta azimuth is written into the backsight's deltaHz field; no angle
        /// conversion happens in either accessor.
        /// </summary>
        internal static double GetSetupObservationDeltaAzimuth(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupObservation)source).DeltaAzimuth;
        }
        /// <summary>
        /// Pairs with SetBacksightDeltaHz; both calls are needed for deltaHz to be present in the
        /// output.
        /// </summary>
        internal static void SetBacksightDeltaHzSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.BacksightResultsType)target).deltaHzSpecified = value;
        }
        internal static void SetBacksightDeltaHz(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.BacksightResultsType)target).deltaHz = value;
        }
        /// <summary>
        /// Delta slope distance of the observation; its presence in the backsight is controlled by
        /// SetBacksightDeltaSlopeDistSpecified.
        /// </summary>
        internal static double GetSetupObservationDeltaSlopeDistance(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupObservation)source).DeltaSlopeDistance;
        }
        internal static void SetBacksightDeltaSlopeDistSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.BacksightResultsType)target).deltaSlopeDistSpecified = value;
        }
        /// <summary>
        /// Returns the domain FreeStationTargetUsage enum, whereas SetBacksightUseKind takes the
        /// V18 UseKind enum; neither method maps one to the other, so the caller does.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Tps.Applications.FreeStationTargetUsage GetSetupObservationTargetUsage(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupObservation)source).FreeStationTargetUsage;
        }
        internal static void SetBacksightUseKind(object target, Alrinor.Sprout.Data.LandXml.HeXml.V18.UseKind value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.BacksightResultsType)target).useKind = value;
        }
        /// <summary>
        /// Casts the value to string, so a null value leaves uniqueID null and a non-string value
        /// throws.
        /// </summary>
        internal static void SetCorrectionUniqueId(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).uniqueID = (System.String)value;
        }
        /// <summary>
        /// Same string-cast rule as the unique id, applied to instrumentDetailsID.
        /// </summary>
        internal static void SetCorrectionInstrumentDetailsId(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).instrumentDetailsID = (System.String)value;
        }
        /// <summary>
        /// All correction getters cast their source to ITPSCorrection, typically the object
        /// returned by GetMeasurementCorrection.
        /// </summary>
        internal static double GetCorrectionReferenceRadius(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSCorrection)source).ReferenceRadius;
        }
        /// <summary>
        /// Offset of the central meridian, later written by SetCorrectionOffsetCentralMeridian and
        /// made visible with its Specified flag.
        /// </summary>
        internal static double GetCorrectionOffsetCentralMeridian(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSCorrection)source).OffsetCentralMeridian;
        }
        internal static void SetCorrectionOffsetCentralMeridianSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).offsetCentralMeridianSpecified = value;
        }
        internal static void SetCorrectionOffsetCentralMeridian(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).offsetCentralMeridian = value;
        }
        internal static void SetCorrectionScaleFactorCentralMeridianSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).scaleFactorCentralMeridianSpecified = value;
        }
        /// <summary>
        /// Scale factor at the central meridian, written as is by
        /// SetCorrectionScaleFactorCentralMeridian.
        /// </summary>
        internal static double GetCorrectionScaleFactorCentralMeridian(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSCorrection)source).ScaleFactorCentralMeridian;
        }
        internal static void SetCorrectionScaleFactorCentralMeridian(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).scaleFactorCentralMeridian = value;
        }
        /// <summary>
        /// Dry temperature is read in the domain's stored unit; ConvertTemperatureToUnit can turn
        /// it into a target TemperatureUnit before SetCorrectionDryTemperature.
        /// </summary>
        internal static double GetCorrectionDryTemperature(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSCorrection)source).DryTemperature;
        }
        internal static void SetCorrectionDryTemperatureSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).dryTemperatureSpecified = value;
        }
        /// <summary>
        /// Delegates to UnitExtensions.ToTemperatureInUnit with no logic of its own, so the assumed
        /// input unit and any rounding are whatever that extension applies.
        /// </summary>
        internal static double ConvertTemperatureToUnit(double temperature, Alrinor.Sprout.Math.Units.TemperatureUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToTemperatureInUnit(temperature, unit);
        }
        /// <summary>
        /// Stores the already-converted value; SetCorrectionDryTemperatureSpecified decides whether
        /// it is emitted.
        /// </summary>
        internal static void SetCorrectionDryTemperature(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).dryTemperature = value;
        }
        /// <summary>
        /// Wet temperature is read raw like the dry one, so the same unit conversion applies before
        /// it is written.
        /// </summary>
        internal static double GetCorrectionWetTemperature(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSCorrection)source).WetTemperature;
        }
        internal static void SetCorrectionWetTemperatureSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).wetTemperatureSpecified = value;
        }
        /// <summary>
        /// Pressure in the domain's stored unit; ConvertPressureToUnit maps it to a PressureUnit
        /// before SetCorrectionPressure.
        /// </summary>
        internal static double GetCorrectionPressure(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSCorrection)source).Pressure;
        }
        internal static void SetCorrectionPressureSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).pressureSpecified = value;
        }
        /// <summary>
        /// Thin wrapper over UnitExtensions.ToPressureInUnit; the conversion factors live there.
        /// </summary>
        internal static double ConvertPressureToUnit(double pressure, Alrinor.Sprout.Math.Units.PressureUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToPressureInUnit(pressure, unit);
        }
        internal static void SetCorrectionPressure(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).pressure = value;
        }
        /// <summary>
        /// Returns a double, but SetCorrectionRefractionCoefficient takes a decimal, so the caller
        /// converts explicitly; that conversion throws OverflowException for NaN, infinity or
        /// magnitudes beyond decimal's range (about 7.9e28), so a NaN coefficient fails before
        /// reaching the setter.
        /// </summary>
        internal static double GetCorrectionRefractionCoefficient(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSCorrection)source).RefractionCoefficient;
        }
        internal static void SetCorrectionRefractionCoefficientSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).refractionCoefficientSpecified = value;
        }
        /// <summary>
        /// The field is decimal, unlike the double-valued neighbours, and is emitted only with
        /// refractionCoefficientSpecified set.
        /// </summary>
        internal static void SetCorrectionRefractionCoefficient(object target, decimal value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).refractionCoefficient = value;
        }
        /// <summary>
        /// Atmospheric ppm read from the correction; its output flag is
        /// SetCorrectionAtmosphericPpmSpecified.
        /// </summary>
        internal static double GetCorrectionAtmosphericPpm(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSCorrection)source).AtmosphericPPM;
        }
        internal static void SetCorrectionAtmosphericPpmSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).atmosphericPPMSpecified = value;
        }
        /// <summary>
        /// Geometric ppm read from the correction as a double.
        /// </summary>
        internal static double GetCorrectionGeometricPpm(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSCorrection)source).GeometricPPM;
        }
        /// <summary>
        /// Flag for the optional height-reduction ppm field; it only governs output, not the value.
        /// </summary>
        internal static void SetCorrectionHeightReductionPpmSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).heightReductionPPMSpecified = value;
        }
        internal static void SetCorrectionProjectionPpmSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).projectionPPMSpecified = value;
        }
        /// <summary>
        /// Stores the individual ppm value directly on the correction element.
        /// </summary>
        internal static void SetCorrectionIndividualPpm(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyTPSCorrection)target).individualPPM = value;
        }
        /// <summary>
        /// Casts logger to NLog.Logger and calls the Warn overload that takes a format provider, a
        /// message template and one argument; message and argument must be strings or null, so a
        /// boxed int as argument throws InvalidCastException before anything is logged.
        /// </summary>
        internal static void LogWarning(object logger, object formatProvider, object message, object argument)
        {
            ((NLog.Logger)logger).Warn((System.IFormatProvider)formatProvider, (System.String)message, (System.String)argument);
        }
        /// <summary>
        /// Returns the measurement's Correction as object for the correction getters; if it is
        /// null, the first getter that reads a property from it throws NullReferenceException.
        /// </summary>
        internal static object GetMeasurementCorrection(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)source).Correction;
        }
        /// <summary>
        /// By the XmlSerializer convention, edmKind is written only when this flag is true.
        /// </summary>
        internal static void SetRawObservationEdmKindSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation)target).edmKindSpecified = value;
        }
        /// <summary>
        /// Requires the concrete TPSInstrumentMeasurement (or a subclass); any other measurement
        /// object throws InvalidCastException.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Tps.EDMKind GetInstrumentMeasurementEdmKind(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSInstrumentMeasurement)source).EDMKind;
        }
        /// <summary>
        /// Delegates to ToEdmType; the chain is GetInstrumentMeasurementEdmKind, then this method,
        /// then SetRawObservationEdmKind plus its Specified flag.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V18.EDMType ConvertEdmKind(Alrinor.Sprout.Dom.Tps.EDMKind edmKind)
        {
            return ToEdmType(edmKind);
        }
        internal static void SetRawObservationEdmKind(object target, Alrinor.Sprout.Data.LandXml.HeXml.V18.EDMType value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation)target).edmKind = value;
        }
        /// <summary>
        /// Same shape as the EDM kind path, for the EDM mode.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Tps.EDMMode GetInstrumentMeasurementEdmMode(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSInstrumentMeasurement)source).EDMMode;
        }
        /// <summary>
        /// Domain and V18 both have a type called EDMMode, which is why the signature uses fully
        /// qualified names; ToEdmMode does the mapping.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V18.EDMMode ConvertEdmMode(Alrinor.Sprout.Dom.Tps.EDMMode edmMode)
        {
            return ToEdmMode(edmMode);
        }
        /// <summary>
        /// There is no Specified setter beside this one, so edmMode is assigned directly.
        /// </summary>
        internal static void SetRawObservationEdmMode(object target, Alrinor.Sprout.Data.LandXml.HeXml.V18.EDMMode value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation)target).edmMode = value;
        }
        internal static Alrinor.Sprout.Dom.Tps.ATRMode GetInstrumentMeasurementAtrMode(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSInstrumentMeasurement)source).ATRMode;
        }
        /// <summary>
        /// Delegates to ToAtrMode to map the domain ATRMode to the V18 ATRMode of the same name.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V18.ATRMode ConvertAtrMode(Alrinor.Sprout.Dom.Tps.ATRMode atrMode)
        {
            return ToAtrMode(atrMode);
        }
        internal static void SetRawObservationAtrMode(object target, Alrinor.Sprout.Data.LandXml.HeXml.V18.ATRMode value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation)target).atrMode = value;
        }
        /// <summary>
        /// Returns the inclination as object; GetInclinationLength casts it to IInclination, and a
        /// null inclination throws NullReferenceException there.
        /// </summary>
        internal static object GetInstrumentMeasurementInclination(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSInstrumentMeasurement)source).Inclination;
        }
        /// <summary>
        /// Cross inclination is optional on the raw observation and is shown only when this flag is
        /// set.
        /// </summary>
        internal static void SetRawObservationInclinationCrossSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation)target).inclinationCrossSpecified = value;
        }
        internal static void SetRawObservationInclinationCross(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation)target).inclinationCross = value;
        }
        /// <summary>
        /// Flag for the length inclination written by SetRawObservationInclinationLength.
        /// </summary>
        internal static void SetRawObservationInclinationLengthSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation)target).inclinationLengthSpecified = value;
        }
        internal static double GetInclinationLength(object source)
        {
            return ((Alrinor.Sprout.Dom.IInclination)source).Length;
        }
        internal static void SetRawObservationInclinationLength(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation)target).inclinationLength = value;
        }
        /// <summary>
        /// Face kind comes from the concrete TPSInstrumentMeasurement, with the same cast rule as
        /// the EDM and ATR getters.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Tps.FaceKind GetInstrumentMeasurementFaceKind(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSInstrumentMeasurement)source).FaceKind;
        }
        /// <summary>
        /// Start of the reflector chain: measurement Target, then GetTargetReflector, then
        /// GetReflectorName and GetReflectorConstant, whose results go into the raw observation's
        /// reflector fields.
        /// </summary>
        internal static object GetMeasurementTarget(object source)
        {
            return ((Alrinor.Sprout.Dom.IMeasurement)source).Target;
        }
        /// <summary>
        /// Needs a TPSTarget instance; a target of any other type throws InvalidCastException
        /// instead of yielding no reflector.
        /// </summary>
        internal static object GetTargetReflector(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSTarget)source).Reflector;
        }
        internal static object GetReflectorName(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSReflector)source).Name;
        }
        /// <summary>
        /// The reflector name is cast to string, so a null name stays null in reflectorName.
        /// </summary>
        internal static void SetRawObservationReflectorName(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation)target).reflectorName = (System.String)value;
        }
        /// <summary>
        /// The reflector constant is copied as a double and is emitted only with
        /// SetRawObservationReflectorConstantSpecified set.
        /// </summary>
        internal static double GetReflectorConstant(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSReflector)source).Constant;
        }
        internal static void SetRawObservationReflectorConstantSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation)target).reflectorConstantSpecified = value;
        }
        internal static void SetRawObservationReflectorConstant(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupRawObservation)target).reflectorConstant = value;
        }
        /// <summary>
        /// Height standard deviation is a double here, but SetHeightResultsStdDevHeight takes a
        /// string, so number formatting (culture, decimals) is chosen by the caller.
        /// </summary>
        internal static double GetSetupSdHeight(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)source).SdHeight;
        }
        /// <summary>
        /// Calls the SourcePosition extension on the setup application and returns its result as
        /// object.
        /// </summary>
        internal static object GetSetupSourcePosition(object source)
        {
            return Alrinor.Sprout.Dom.TPSSetupApplicationExtensions.SourcePosition((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)source);
        }
        /// <summary>
        /// stdDevHgt is a string field on HeightResultsType; the cast throws for anything other
        /// than a string or null.
        /// </summary>
        internal static void SetHeightResultsStdDevHeight(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HeightResultsType)target).stdDevHgt = (System.String)value;
        }
        /// <summary>
        /// Requires the nested height-transfer HeightResults type, not HeightResultsType as
        /// SetMultipleBacksightHeightResults does; passing the other type throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetHeightTransferHeightResults(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)target).HeightResults = (Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults)value;
        }
        /// <summary>
        /// Known-backsight results use their own generated type, so the BacksightResultsType
        /// setters above cannot be reused for them.
        /// </summary>
        internal static void SetKnownBacksightDeltaHzDist(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)target).deltaHzDist = value;
        }
        internal static void SetKnownBacksightDeltaHeight(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)target).deltaHgt = value;
        }
        /// <summary>
        /// Flag for the known backsight's optional slope distance delta.
        /// </summary>
        internal static void SetKnownBacksightDeltaSlopeDistSpecified(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)target).deltaSlopeDistSpecified = value;
        }
        /// <summary>
        /// Setup scale, copied into calcScale by SetMultipleBacksightCalcScale.
        /// </summary>
        internal static double GetSetupScale(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)source).Scale;
        }
        internal static void SetMultipleBacksightCalcScale(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)target).calcScale = value;
        }
        /// <summary>
        /// Returns the SetupCalculationOptions enum; scaleUsed and useHgtTransfer below take plain
        /// bools, so the caller derives them from these options.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Tps.Applications.SetupCalculationOptions GetSetupCalculationOptions(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)source).SetupCalculationOptions;
        }
        internal static void SetMultipleBacksightScaleUsed(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)target).scaleUsed = value;
        }
        internal static void SetMultipleBacksightUseHeightTransfer(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)target).useHgtTransfer = value;
        }
        /// <summary>
        /// calcHgt is stored as text, so the caller formats the computed height first.
        /// </summary>
        internal static void SetHeightResultsCalcHeight(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HeightResultsType)target).calcHgt = (System.String)value;
        }
        /// <summary>
        /// Expects HeightResultsType, the same type that SetHeightResultsStdDevHeight and
        /// SetHeightResultsCalcHeight fill.
        /// </summary>
        internal static void SetMultipleBacksightHeightResults(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)target).HeightResults = (Alrinor.Sprout.Data.LandXml.HeXml.V18.HeightResultsType)value;
        }
        /// <summary>
        /// Horizontal-angle standard deviation, copied without conversion into stdDevHzOrientation.
        /// </summary>
        internal static double GetSetupSdHorizontalAngle(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)source).SdHorizontalAngle;
        }
        internal static void SetOrientationStdDevHzOrientation(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.OrientationResultsType)target).stdDevHzOrientation = value;
        }
        /// <summary>
        /// The value must be a BacksightResultsType[] (a List throws InvalidCastException); null
        /// clears the results.
        /// </summary>
        internal static void SetMultipleBacksightBacksightResults(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)target).BacksightResults = (Alrinor.Sprout.Data.LandXml.HeXml.V18.BacksightResultsType[])value;
        }
        /// <summary>
        /// Records on the orientate-object results whether the scale was applied.
        /// </summary>
        internal static void SetOrientateObjectScaleUsed(object target, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).scaleUsed = value;
        }
        /// <summary>
        /// Returns TransformationParam as object; every Helmert 3D getter below casts it to
        /// IHelmert3D, so a null or different parameter type fails at the first of them.
        /// </summary>
        internal static object GetSetupTransformationParam(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)source).TransformationParam;
        }
        /// <summary>
        /// The whole shift vector is returned; the caller splits its components across the per-axis
        /// shiftd setters.
        /// </summary>
        internal static Alrinor.Sprout.Math.Vector3D GetHelmert3DShift(object source)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert3D)source).Shift;
        }
        internal static void SetOrientateObjectShiftX(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).shiftdX = value;
        }
        internal static void SetOrientateObjectShiftZ(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).shiftdZ = value;
        }
        /// <summary>
        /// Standard deviations of the shift, split per axis into the stdDevShiftd fields.
        /// </summary>
        internal static Alrinor.Sprout.Math.Vector3D GetHelmert3DStdDevShift(object source)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert3D)source).StandardDeviationShift;
        }
        internal static void SetOrientateObjectStdDevShiftX(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).stdDevShiftdX = value;
        }
        internal static void SetOrientateObjectStdDevShiftY(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).stdDevShiftdY = value;
        }
        internal static void SetOrientateObjectStdDevShiftZ(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).stdDevShiftdZ = value;
        }
        /// <summary>
        /// Rotation origin, written per axis into fields named rotationOriginalX, Y and Z.
        /// </summary>
        internal static Alrinor.Sprout.Math.Vector3D GetHelmert3DRotationOrigin(object source)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert3D)source).RotationOrigin;
        }
        internal static void SetOrientateObjectRotationOriginX(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).rotationOriginalX = value;
        }
        internal static void SetOrientateObjectRotationOriginZ(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).rotationOriginalZ = value;
        }
        /// <summary>
        /// Standard deviation of the rotation origin; its components feed the
        /// stdDevRotationOriginal setters.
        /// </summary>
        internal static Alrinor.Sprout.Math.Vector3D GetHelmert3DStdDevRotationOrigin(object source)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert3D)source).StandardDeviationRotationOrigin;
        }
        internal static void SetOrientateObjectStdDevRotationOriginY(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).stdDevRotationOriginalY = value;
        }
        internal static void SetOrientateObjectStdDevRotationOriginZ(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).stdDevRotationOriginalZ = value;
        }
        /// <summary>
        /// Rotation angles per axis, copied into rotationX, Y and Z without unit conversion.
        /// </summary>
        internal static Alrinor.Sprout.Math.Vector3D GetHelmert3DRotation(object source)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert3D)source).Rotation;
        }
        internal static void SetOrientateObjectRotationX(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).rotationX = value;
        }
        internal static void SetOrientateObjectRotationY(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).rotationY = value;
        }
        internal static void SetOrientateObjectRotationZ(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).rotationZ = value;
        }
        internal static void SetOrientateObjectStdDevRotationX(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).stdDevRotationX = value;
        }
        /// <summary>
        /// Standard deviations of the rotation, for the stdDevRotation setters.
        /// </summary>
        internal static Alrinor.Sprout.Math.Vector3D GetHelmert3DStdDevRotation(object source)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert3D)source).StandardDeviationRotation;
        }
        internal static void SetOrientateObjectStdDevRotationY(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).stdDevRotationY = value;
        }
        internal static void SetOrientateObjectStdDevRotationZ(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).stdDevRotationZ = value;
        }
        /// <summary>
        /// 3D scale, stored on the orientate-object result by SetOrientateObjectScale.
        /// </summary>
        internal static double GetHelmert3DScale(object source)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert3D)source).Scale;
        }
        internal static void SetOrientateObjectScale(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).scale = value;
        }
        /// <summary>
        /// Standard deviation of the 3D scale, paired with SetOrientateObjectStdDevScale.
        /// </summary>
        internal static double GetHelmert3DStdDevScale(object source)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert3D)source).StandardDeviationScale;
        }
        internal static void SetOrientateObjectStdDevScale(object target, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).stdDevScale = value;
        }
        /// <summary>
        /// Attaches an OrientationResultsType, such as the one filled by
        /// SetOrientationStdDevHzOrientation.
        /// </summary>
        internal static void SetOrientateObjectOrientationResults(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).OrientationResults = (Alrinor.Sprout.Data.LandXml.HeXml.V18.OrientationResultsType)value;
        }
        /// <summary>
        /// Same array requirement as the multiple-backsight version: only a BacksightResultsType[]
        /// or null.
        /// </summary>
        internal static void SetOrientateObjectBacksightResults(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).BacksightResults = (Alrinor.Sprout.Data.LandXml.HeXml.V18.BacksightResultsType[])value;
        }
        /// <summary>
        /// Northing standard deviation is a double, while SetStationResultsStdDevNorth expects a
        /// string.
        /// </summary>
        internal static double GetSetupSdNorthing(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)source).SdNorthing;
        }
        /// <summary>
        /// Easting standard deviation, which is also formatted to text before reaching
        /// StationResults.
        /// </summary>
        internal static double GetSetupSdEasting(object source)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)source).SdEasting;
        }
        internal static void SetOrientateObjectStationResults(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)target).StationResults = (Alrinor.Sprout.Data.LandXml.HeXml.V18.StationResultsType)value;
        }
        /// <summary>
        /// Reads from the V18 element, not the domain, so the caller can get back the
        /// StationResultsType attached by SetOrientateObjectStationResults and fill it; before that
        /// attach it returns whatever the field holds, possibly null.
        /// </summary>
        internal static object GetOrientateObjectStationResults(object source)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults)source).StationResults;
        }
        /// <summary>
        /// All StationResults standard deviations are strings; null leaves the field unset.
        /// </summary>
        internal static void SetStationResultsStdDevNorth(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.StationResultsType)target).stdDevNorth = (System.String)value;
        }
        internal static void SetStationResultsStdDevEast(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.StationResultsType)target).stdDevEast = (System.String)value;
        }
        internal static void SetStationResultsStdDevHeight(object target, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V18.StationResultsType)target).stdDevHgt = (System.String)value;
        }
    }
}
