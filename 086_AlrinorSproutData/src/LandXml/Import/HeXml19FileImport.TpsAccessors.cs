/*
 * Bridges the HeXml V19 objects read from a LandXML file and the TPS domain model through static
 * one-line accessors. Each one reads a field from an imported element, writes a property on a
 * domain object, or forwards to a parser, converter or helper. The accessors are shaped to be
 * chained: check an IsXSpecified flag, read the value with the matching getter, convert it if the
 * types differ, then hand it to a setter on a traverse result, correction, measurement, setup
 * application or Helmert transformation. None of them keeps state or touches instance fields, so
 * the only ordering that matters is the one the caller's data imposes. Getters never consult the
 * Specified flag themselves.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using NLog;
using System;
using DomAtrMode = Alrinor.Sprout.Dom.Tps.ATRMode;
using DomEdmMode = Alrinor.Sprout.Dom.Tps.EDMMode;
using HexagonAtrMode = Alrinor.Sprout.Data.LandXml.HeXml.V19.ATRMode;
using HexagonEdmMode = Alrinor.Sprout.Data.LandXml.HeXml.V19.EDMMode;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml19FileImport : LandXml12FileImport
  {
    /// <summary>
    /// The parameter comes back typed as object, so a caller must cast it before passing it to
    /// SetAngleBalanceMethod or SetHeightBalanceMethod, which take TPSTraverseParameter.
    /// </summary>
    internal static object CreateTraverseParameter(TPSSettings settings)
    {
      return TPSSettings.CreateTraverseParameter(settings);
    }

    /// <summary>
    /// How text maps to the enum, including what happens for unknown or null text, is decided
    /// entirely by Conversion.ParseTraverseMethod.
    /// </summary>
    internal static TPSTraverseAdjustmentMethod ParseTraverseMethod(string text)
    {
      return Conversion.ParseTraverseMethod(text);
    }

    /// <summary>
    /// The adjust-method fields are returned as object, so the caller decides how to turn them into
    /// the string that ParseTraverseBalanceMethod accepts.
    /// </summary>
    internal static object GetAngleAdjustMethod(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravAnglAdjustMethod;
    }

    internal static void SetAngleBalanceMethod(TPSTraverseParameter parameter, TPSTraverseBalanceMethod method)
    {
      parameter.AngleBalanceMethod = method;
    }

    internal static object GetVerticalAdjustMethod(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravVertAdjustMethod;
    }

    /// <summary>
    /// One parser serves both the angle and height paths: its TPSTraverseBalanceMethod result feeds
    /// either SetAngleBalanceMethod or SetHeightBalanceMethod.
    /// </summary>
    internal static TPSTraverseBalanceMethod ParseTraverseBalanceMethod(string text)
    {
      return Conversion.ParseTraverseBalanceMethod(text);
    }

    internal static void SetHeightBalanceMethod(TPSTraverseParameter parameter, TPSTraverseBalanceMethod method)
    {
      parameter.HeightBalanceMethod = method;
    }

    internal static bool IsTraverseClosedSpecified(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosedSpecified;
    }

    /// <summary>
    /// LengthOfError and LengthError are separate properties of the traverse result.
    /// GetLengthOfError and SetLengthOfError work on the first, and SetLengthError writes only the
    /// second, so mixing them up puts a value in a different field.
    /// </summary>
    internal static double GetLengthOfError(TPSTraverseResult result)
    {
      return result.LengthOfError;
    }

    internal static double GetDirectionOfError(TPSTraverseResult result)
    {
      return result.DirectionOfError;
    }

    internal static void SetLengthError(TPSTraverseResult result, double value)
    {
      result.LengthError = value;
    }

    internal static void SetCrossError(TPSTraverseResult result, double value)
    {
      result.CrossError = value;
    }

    internal static object GetHorizontalAdjustMethod(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravHzAdjustMethod;
    }

    /// <summary>
    /// The Helmert shift arrives as separate north and east values, but SetHelmertShift takes one
    /// Vector2D, so both parts must be read before the shift can be set.
    /// </summary>
    internal static bool IsHelmertNorthShiftSpecified(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.Trav2DHlmrtNorthShftSpecified;
    }

    internal static double GetHelmertEastShift(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.Trav2DHlmrtEastShft;
    }

    internal static void SetHelmertShift(Helmert2D helmert, Vector2D shift)
    {
      helmert.Shift = shift;
    }

    internal static bool IsHelmertScaleFactorSpecified(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.Trav2DHlmrtScaleFactSpecified;
    }

    /// <summary>
    /// If IsHelmertScaleFactorSpecified is false, this still returns whatever the field holds, so
    /// the flag has to be checked first before the value goes to SetScaleFactor.
    /// </summary>
    internal static double GetHelmertScaleFactor(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.Trav2DHlmrtScaleFact;
    }

    internal static void SetScaleFactor(TPSTraverseResult result, double value)
    {
      result.ScaleFactor = value;
    }

    /// <summary>
    /// The parameter is the interface type, so any IHelmert2D implementation can be attached,
    /// including a Helmert2D configured through SetHelmertShift.
    /// </summary>
    internal static void SetTransformation(TPSTraverseResult result, IHelmert2D transformation)
    {
      result.Transformation = transformation;
    }

    /// <summary>
    /// The uniqueID is returned as object, like the setup id in GetSetupId, so callers must convert
    /// it before using it as a key or string.
    /// </summary>
    internal static object GetCorrectionId(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.uniqueID;
    }

    internal static object GetTargetPointReference(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
    {
      return observation.targetPntRef;
    }

    /// <summary>
    /// NLog formats the message with formatProvider and puts the single argument in the first
    /// placeholder. For example, "Skipped {0}" with argument "P12" logs "Skipped P12".
    /// </summary>
    internal static void LogInfo(Logger logger, IFormatProvider formatProvider, string message, string argument)
    {
      logger.Info(formatProvider, message, argument);
    }

    /// <summary>
    /// This calls the extension method in static form, which is the same as
    /// measurement.TargetTechnicalPoint(); the result is typed as object.
    /// </summary>
    internal static object GetTargetTechnicalPoint(IMeasurement measurement)
    {
      return MeasurementExtensions.TargetTechnicalPoint(measurement);
    }

    internal static object GetSetupId(HexagonLandXMLSurveyInstrumentSetup setup)
    {
      return setup.uniqueID;
    }

    /// <summary>
    /// Angular misclosure uses the flag, getter and setter pattern. Its setter takes
    /// ITPSTraverseResult, while the earlier length and cross error setters take the concrete
    /// TPSTraverseResult.
    /// </summary>
    internal static bool IsAngularMisclosureSpecified(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosedAngMiscSpecified;
    }

    internal static double GetAngularMisclosure(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosedAngMisc;
    }

    internal static void SetAngularMisclosure(ITPSTraverseResult result, double value)
    {
      result.AngularMisclosure = value;
    }

    /// <summary>
    /// The direction, length, east, north and height errors each have their own flag. Each flag has
    /// to be checked separately, because one element may carry only some of these values.
    /// </summary>
    internal static bool IsDirectionErrorSpecified(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosedDircErrorSpecified;
    }

    internal static double GetDirectionError(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosedDircError;
    }

    internal static bool IsLengthErrorSpecified(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosedLengthErrorSpecified;
    }

    internal static double GetLengthError(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosedLengthError;
    }

    internal static void SetLengthOfError(ITPSTraverseResult result, double value)
    {
      result.LengthOfError = value;
    }

    internal static bool IsEastErrorSpecified(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosedEastErrorSpecified;
    }

    internal static double GetEastError(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosedEastError;
    }

    internal static void SetEastError(ITPSTraverseResult result, double value)
    {
      result.EastError = value;
    }

    internal static bool IsNorthErrorSpecified(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosedNorthErrorSpecified;
    }

    internal static void SetNorthError(ITPSTraverseResult result, double value)
    {
      result.NorthError = value;
    }

    internal static bool IsHeightErrorSpecified(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosedHeightErrorSpecified;
    }

    internal static double GetHeightError(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosedHeightError;
    }

    internal static void SetHeightError(ITPSTraverseResult result, double value)
    {
      result.HeightError = value;
    }

    /// <summary>
    /// The accuracies are returned as object while their setters take double, so a conversion is
    /// needed between the two calls. Unboxing an object that does not hold a double with a double
    /// cast throws InvalidCastException.
    /// </summary>
    internal static object GetAccuracy1D(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosed1DAcc;
    }

    internal static void SetAccuracy1D(ITPSTraverseResult result, double value)
    {
      result.Accuracy1D = value;
    }

    internal static object GetAccuracy2D(HexagonLandXMLApplicationResultsApplicationTraverse traverse)
    {
      return traverse.TravClosed2DAcc;
    }

    internal static void SetAccuracy2D(ITPSTraverseResult result, double value)
    {
      result.Accuracy2D = value;
    }

    /// <summary>
    /// Correction values follow the same flag-then-value pattern and are written onto an
    /// ITPSCorrection, which SetCorrection attaches to a measurement.
    /// </summary>
    internal static bool IsReferenceRadiusSpecified(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.referenceRadiusSpecified;
    }

    internal static double GetReferenceRadius(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.referenceRadius;
    }

    internal static void SetReferenceRadius(ITPSCorrection correction, double value)
    {
      correction.ReferenceRadius = value;
    }

    internal static bool IsOffsetCentralMeridianSpecified(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.offsetCentralMeridianSpecified;
    }

    internal static double GetOffsetCentralMeridian(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.offsetCentralMeridian;
    }

    internal static void SetOffsetCentralMeridian(ITPSCorrection correction, double value)
    {
      correction.OffsetCentralMeridian = value;
    }

    internal static bool IsScaleFactorCentralMeridianSpecified(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.scaleFactorCentralMeridianSpecified;
    }

    internal static double GetScaleFactorCentralMeridian(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.scaleFactorCentralMeridian;
    }

    internal static void SetScaleFactorCentralMeridian(ITPSCorrection correction, double value)
    {
      correction.ScaleFactorCentralMeridian = value;
    }

    /// <summary>
    /// This has no matching flag or getter, so the value is stored exactly as the caller supplies
    /// it.
    /// </summary>
    internal static void SetDryTemperature(ITPSCorrection correction, double value)
    {
      correction.DryTemperature = value;
    }

    internal static bool IsWetTemperatureSpecified(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.wetTemperatureSpecified;
    }

    internal static void SetWetTemperature(ITPSCorrection correction, double value)
    {
      correction.WetTemperature = value;
    }

    internal static bool IsPressureSpecified(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.pressureSpecified;
    }

    internal static double GetPressure(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.pressure;
    }

    internal static bool IsRefractionCoefficientSpecified(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.refractionCoefficientSpecified;
    }

    /// <summary>
    /// Unlike the other correction values, this one is a decimal. Using it with the double-typed
    /// values needs an explicit conversion.
    /// </summary>
    internal static decimal GetRefractionCoefficient(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.refractionCoefficient;
    }

    /// <summary>
    /// Atmospheric, projection, height-reduction and individual ppm each have their own flag and
    /// getter. Only atmospheric ppm has a dedicated setter, and CombinePpm can merge several of
    /// them into one number.
    /// </summary>
    internal static bool IsAtmosphericPpmSpecified(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.atmosphericPPMSpecified;
    }

    internal static double GetAtmosphericPpm(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.atmosphericPPM;
    }

    internal static void SetAtmosphericPpm(ITPSCorrection correction, double value)
    {
      correction.AtmosphericPPM = value;
    }

    internal static bool IsProjectionPpmSpecified(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.projectionPPMSpecified;
    }

    internal static double GetProjectionPpm(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.projectionPPM;
    }

    internal static bool IsHeightReductionPpmSpecified(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.heightReductionPPMSpecified;
    }

    internal static double GetHeightReductionPpm(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.heightReductionPPM;
    }

    internal static bool IsIndividualPpmSpecified(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.individualPPMSpecified;
    }

    internal static double GetIndividualPpm(HexagonLandXMLSurveyTPSCorrection correction)
    {
      return correction.individualPPM;
    }

    /// <summary>
    /// The combination rule belongs to PPM.Combine, and this wrapper does no filtering. Values
    /// whose flags are unset have to be left out of the array by the caller if they should not
    /// count.
    /// </summary>
    internal static double CombinePpm(double[] values)
    {
      return PPM.Combine(values);
    }

    /// <summary>
    /// The correction is stored through an interface reference, so if one correction object is
    /// attached to several measurements, they all share it.
    /// </summary>
    internal static void SetCorrection(ITPSMeasurement measurement, ITPSCorrection correction)
    {
      measurement.Correction = correction;
    }

    /// <summary>
    /// ATR mode is read as the import enum, translated by ConvertAtrMode and stored with
    /// SetAtrMode. The import value cannot be assigned directly because the two enums are different
    /// types. There is no Specified flag for atrMode, so the stored field is always read.
    /// </summary>
    internal static HexagonAtrMode GetAtrMode(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
    {
      return observation.atrMode;
    }

    internal static DomAtrMode ConvertAtrMode(HexagonAtrMode hexagonAtrMode)
    {
      return ToAtrMode(hexagonAtrMode);
    }

    internal static void SetAtrMode(ITPSInstrumentMeasurement measurement, DomAtrMode mode)
    {
      measurement.ATRMode = mode;
    }

    /// <summary>
    /// This returns the import EDMType, while SetEdmKind takes the domain EDMKind, so the value
    /// must be mapped in between. Check IsEdmKindSpecified before relying on it.
    /// </summary>
    internal static EDMType GetEdmKind(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
    {
      return observation.edmKind;
    }

    internal static void SetEdmKind(ITPSInstrumentMeasurement measurement, EDMKind kind)
    {
      measurement.EDMKind = kind;
    }

    internal static bool IsEdmModeSpecified(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
    {
      return observation.edmModeSpecified;
    }

    /// <summary>
    /// This returns the import EDMMode, while SetEdmMode takes the domain EDMMode. Like ATR mode,
    /// the value has to be mapped between the two enums before it is stored.
    /// </summary>
    internal static HexagonEdmMode GetEdmMode(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
    {
      return observation.edmMode;
    }

    internal static void SetEdmMode(ITPSInstrumentMeasurement measurement, DomEdmMode mode)
    {
      measurement.EDMMode = mode;
    }

    /// <summary>
    /// Length and cross inclination have separate flags. SetInclination accepts them only as one
    /// IInclination, so both parts are read before the inclination is built.
    /// </summary>
    internal static bool IsInclinationLengthSpecified(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
    {
      return observation.inclinationLengthSpecified;
    }

    internal static bool IsInclinationCrossSpecified(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
    {
      return observation.inclinationCrossSpecified;
    }

    internal static double GetInclinationLength(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
    {
      return observation.inclinationLength;
    }

    internal static double GetInclinationCross(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
    {
      return observation.inclinationCross;
    }

    internal static void SetInclination(ITPSInstrumentMeasurement measurement, IInclination inclination)
    {
      measurement.Inclination = inclination;
    }

    /// <summary>
    /// meanFace is a bool, but SetFaceKind expects a FaceKind, so the caller maps true or false to
    /// a FaceKind value. When the flag is false, GetMeanFace still returns the stored bool.
    /// </summary>
    internal static bool IsMeanFaceSpecified(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
    {
      return observation.meanFaceSpecified;
    }

    internal static bool GetMeanFace(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
    {
      return observation.meanFace;
    }

    internal static void SetFaceKind(ITPSInstrumentMeasurement measurement, FaceKind kind)
    {
      measurement.FaceKind = kind;
    }

    internal static void SetHorizontalDistance(ITPSMeasurement measurement, double value)
    {
      measurement.HorizontalDistance = value;
    }

    /// <summary>
    /// This reads the domain measurement, not the import element, so it returns whatever the
    /// measurement currently holds, including a value set earlier with SetVerticalDistance.
    /// </summary>
    internal static double GetVerticalDistance(ITPSMeasurement measurement)
    {
      return measurement.VerticalDistance;
    }

    internal static void SetVerticalDistance(ITPSMeasurement measurement, double value)
    {
      measurement.VerticalDistance = value;
    }

    /// <summary>
    /// This flag gates GetEdmKind in the same way the other Specified flags gate their getters.
    /// </summary>
    internal static bool IsEdmKindSpecified(HexagonLandXMLSurveyInstrumentSetupRawObservation observation)
    {
      return observation.edmKindSpecified;
    }

    internal static PointRole GetPointRole(ITechnicalPoint point)
    {
      return point.PointRole;
    }

    internal static void SetPointRole(ITechnicalPoint point, PointRole role)
    {
      point.PointRole = role;
    }

    /// <summary>
    /// The application is returned as object. SetSetupMethod needs the concrete
    /// TPSSetupApplication, so a cast is required there, while SetApplicationSetupMethod accepts
    /// the ITPSSetupApplication interface.
    /// </summary>
    internal static object GetSetupApplication(ITPSInstrumentSetup setup)
    {
      return setup.SetupApplication;
    }

    internal static bool IsSetupMethodSpecified(HexagonLandXMLSurveyInstrumentSetup setup)
    {
      return setup.tpsSetupMethodSpecified;
    }

    /// <summary>
    /// The setup method chain reads the import TPSSetupMethodType, converts it with
    /// ConvertSetupMethod and stores the domain TPSSetupMethod. Check IsSetupMethodSpecified first,
    /// because the raw field is returned either way.
    /// </summary>
    internal static TPSSetupMethodType GetSetupMethodType(HexagonLandXMLSurveyInstrumentSetup setup)
    {
      return setup.tpsSetupMethod;
    }

    internal static TPSSetupMethod ConvertSetupMethod(TPSSetupMethodType hexagonTpsSetupMethod)
    {
      return ToTpsSetupMethod(hexagonTpsSetupMethod);
    }

    /// <summary>
    /// This and SetApplicationSetupMethod both write SetupMethod. This one takes the concrete class
    /// and the other takes the interface, for callers that hold only ITPSSetupApplication.
    /// </summary>
    internal static void SetSetupMethod(TPSSetupApplication application, TPSSetupMethod method)
    {
      application.SetupMethod = method;
    }

    internal static void SetSetupApplication(ITPSInstrumentSetup setup, ITPSSetupApplication application)
    {
      setup.SetupApplication = application;
    }

    internal static void SetApplicationSetupMethod(ITPSSetupApplication application, TPSSetupMethod method)
    {
      application.SetupMethod = method;
    }

    /// <summary>
    /// The setup is the only input, so the helper works from whatever the setup already holds when
    /// this is called. Values it depends on must be assigned before the call.
    /// </summary>
    internal static void SetDeltaAngleRight(ITPSInstrumentSetup setup)
    {
      TPSSetupNumerics.SetDeltaAngleRight(setup);
    }

    internal static object GetSetupResult(HexagonLandXMLSurveyInstrumentSetup setup)
    {
      return setup.TPSSetupResult;
    }

    /// <summary>
    /// Item is returned as object, so the caller inspects its runtime type before casting it to a
    /// specific result type.
    /// </summary>
    internal static object GetSetupResultItem(HexagonLandXMLSurveyInstrumentSetupTPSSetupResult result)
    {
      return result.Item;
    }

    internal static TPSSetupMethod GetSetupMethod(ITPSSetupApplication application)
    {
      return application.SetupMethod;
    }

    /// <summary>
    /// The options are derived only from the method passed in. When that method comes from the
    /// application through GetSetupMethod, SetupMethod has to be assigned first, or the options
    /// reflect whatever it held before.
    /// </summary>
    internal static SetupCalculationOptions ToSetupCalculationOptions(TPSSetupMethod method)
    {
      return TPSSetupNumerics.ToSetupComputationParameters(method);
    }

    /// <summary>
    /// scaleUsed has no Specified companion, so its stored value is always taken as it is.
    /// </summary>
    internal static bool IsScaleUsed(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.scaleUsed;
    }

    internal static void SetSetupCalculationOptions(ITPSSetupApplication application, SetupCalculationOptions options)
    {
      application.SetupCalculationOptions = options;
    }

    /// <summary>
    /// Shifts, rotations and their standard deviations are read one axis at a time, then packed
    /// into Vector3D values for the Helmert3D setters. The order of the components given to each
    /// Vector3D decides which axis each value lands on.
    /// </summary>
    internal static double GetShiftX(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.shiftdX;
    }

    internal static double GetShiftY(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.shiftdY;
    }

    internal static double GetStdDevShiftX(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.stdDevShiftdX;
    }

    internal static double GetStdDevShiftY(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.stdDevShiftdY;
    }

    internal static double GetStdDevShiftZ(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.stdDevShiftdZ;
    }

    internal static void SetStandardDeviationShift(Helmert3D helmert, Vector3D value)
    {
      helmert.StandardDeviationShift = value;
    }

    internal static double GetRotationOriginalY(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.rotationOriginalY;
    }

    internal static double GetRotationOriginalZ(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.rotationOriginalZ;
    }

    internal static double GetStdDevRotationOriginalY(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.stdDevRotationOriginalY;
    }

    internal static void SetStandardDeviationRotationOrigin(Helmert3D helmert, Vector3D value)
    {
      helmert.StandardDeviationRotationOrigin = value;
    }

    internal static double GetRotationX(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.rotationX;
    }

    internal static double GetRotationZ(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.rotationZ;
    }

    internal static void SetRotation(Helmert3D helmert, Vector3D value)
    {
      helmert.Rotation = value;
    }

    internal static double GetStdDevRotationX(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.stdDevRotationX;
    }

    internal static double GetStdDevRotationY(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.stdDevRotationY;
    }

    internal static double GetStdDevRotationZ(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.stdDevRotationZ;
    }

    internal static void SetStandardDeviationRotation(Helmert3D helmert, Vector3D value)
    {
      helmert.StandardDeviationRotation = value;
    }

    /// <summary>
    /// Scale and its standard deviation are plain doubles, unlike the vector-valued shift and
    /// rotation members.
    /// </summary>
    internal static void SetScale(Helmert3D helmert, double value)
    {
      helmert.Scale = value;
    }

    internal static void SetStandardDeviationScale(Helmert3D helmert, double value)
    {
      helmert.StandardDeviationScale = value;
    }

    /// <summary>
    /// The parameter is the interface type, so any ITransformationParam, such as a filled Helmert3D
    /// if it implements it, can be attached to the setup application.
    /// </summary>
    internal static void SetTransformationParam(ITPSSetupApplication application, ITransformationParam transformationParam)
    {
      application.TransformationParam = transformationParam;
    }

    /// <summary>
    /// Station results are returned as object, so the caller casts them, for example to
    /// StationResultsType before calling GetStdDevEast.
    /// </summary>
    internal static object GetStationResults(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults results)
    {
      return results.StationResults;
    }

    /// <summary>
    /// double.Parse with a format provider uses that culture's decimal separator. For example,
    /// "1234.5" parses to 1234.5 under the invariant culture, while a culture that uses a comma
    /// reads "1,5" as 1.5. Null text throws ArgumentNullException, and malformed text throws
    /// FormatException.
    /// </summary>
    internal static double ParseDouble(string text, IFormatProvider formatProvider)
    {
      return double.Parse(text, formatProvider);
    }

    /// <summary>
    /// SdNorthing and SdEasting are set separately. GetStdDevEast returns object, so its value must
    /// become a double before SetSdEasting, for example through ParseDouble when it holds text.
    /// </summary>
    internal static void SetSdNorthing(ITPSSetupApplication application, double value)
    {
      application.SdNorthing = value;
    }

    internal static object GetStdDevEast(StationResultsType stationResults)
    {
      return stationResults.stdDevEast;
    }

    internal static void SetSdEasting(ITPSSetupApplication application, double value)
    {
      application.SdEasting = value;
    }
  }
}
