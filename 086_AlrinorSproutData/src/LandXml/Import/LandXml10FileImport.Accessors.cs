using static Alrinor.Sprout.Math.Units.UnitExtensions;
using static Alrinor.Sprout.Math.Units.AngleExtensions;
namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml10FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Casts to the concrete Alignment, so any other IAlignment implementation throws
        /// InvalidCastException instead of being skipped.
        /// </summary>
        internal static void SetAlignmentFlags(object alignment, Alrinor.Sprout.Dom.Infrastructure.AlignmentFlags flags)
        {
            ((Alrinor.Sprout.Dom.Infrastructure.Alignment)alignment).AlignmentFlags = flags;
        }

        /// <summary>
        /// The id is cast to string, so a non-string value throws; null passes through and clears
        /// the feature id.
        /// </summary>
        internal static void SetFeatureId(object featureEntity, object featureId)
        {
            ((Alrinor.Sprout.Dom.Features.FeatureEntity)featureEntity).FeatureId = (string)featureId;
        }

        /// <summary>
        /// Casts to string, so only a string or null is accepted as the description.
        /// </summary>
        internal static void SetAlignmentDescription(object alignment, object description)
        {
            ((Alrinor.Sprout.Dom.Infrastructure.Alignment)alignment).Description = (string)description;
        }

        /// <summary>
        /// The shape must implement ICurve; the cast throws for any other geometry, and null clears
        /// the shape.
        /// </summary>
        internal static void SetAlignment3DShape(object alignment3D, object shape)
        {
            ((Alrinor.Sprout.Dom.Infrastructure.Alignment3D)alignment3D).Shape = (Alrinor.Sprout.Geometry.Contracts.ICurve)shape;
        }

        /// <summary>
        /// Stores the 3D alignment through the IAlignment3D interface, so any implementation is
        /// accepted, not only Alignment3D.
        /// </summary>
        internal static void SetAlignment3D(object alignment, object alignment3D)
        {
            ((Alrinor.Sprout.Dom.Infrastructure.Alignment)alignment).Alignment3D = (Alrinor.Sprout.Dom.Infrastructure.IAlignment3D)alignment3D;
        }

        /// <summary>
        /// Returns local wall-clock time, not UTC, so the value carries DateTimeKind.Local and
        /// changes with the machine's time zone.
        /// </summary>
        internal static System.DateTime GetNow()
        {
            // Each call reads the clock again; callers that need several entities to share one
            // timestamp should read it once and reuse it.
            return System.DateTime.Now;
        }

        /// <summary>
        /// The time is stored as given, with no conversion between local and UTC.
        /// </summary>
        internal static void SetFeatureDateTime(object featureEntity, System.DateTime dateTime)
        {
            ((Alrinor.Sprout.Dom.Features.FeatureEntity)featureEntity).DateTime = dateTime;
        }

        /// <summary>
        /// Casts to the concrete Curve rather than ICurve, so only that class is accepted.
        /// </summary>
        internal static object GetCurveStartPoint(object curve)
        {
            return ((Alrinor.Sprout.Geometry.Shapes.Curve)curve).GetStartPoint();
        }

        /// <summary>
        /// Equality is left to Point3.AreEqual, so any tolerance it applies holds here; both
        /// arguments must implement IPoint3.
        /// </summary>
        internal static bool ArePointsEqual(object first, object second)
        {
            // Both arguments are cast to IPoint3 before the call, so a non-point argument throws
            // before any comparison is made.
            return Alrinor.Sprout.Geometry.Shapes.Point3.AreEqual((Alrinor.Sprout.Geometry.Contracts.IPoint3)first, (Alrinor.Sprout.Geometry.Contracts.IPoint3)second);
        }

        /// <summary>
        /// Counts the keys of the group dictionary, not the alignments inside the groups. For
        /// example, two keys holding three and four alignments give 2.
        /// </summary>
        internal static int GetAlignmentGroupCount(object alignmentGroups)
        {
            return ((System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Alrinor.Sprout.Dom.Infrastructure.IAlignment>>)alignmentGroups).Count;
        }

#if OTHER_DOMAIN_VERSION
        internal static object GetSurfaceDescription(object surface)
        {
#if OTHER_DOMAIN_VERSION
            return ((Alrinor.Sprout.Data.LandXml.V10.Surface)surface).desc;
#endif
        }
#endif

        /// <summary>
        /// Counts the Alignments containers in the list, not the alignment elements inside each
        /// container.
        /// </summary>
        internal static int GetAlignmentsCount(object alignments)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.V10.Alignments>)alignments).Count;
        }

        internal static object GetProfAlignItems(object profAlign)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ProfAlign)profAlign).Items;
        }

        internal static double GetCircCurveRadius(object circCurve)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.CircCurve)circCurve).radius;
        }

        internal static double GetParaCurveLength(object paraCurve)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ParaCurve)paraCurve).length;
        }

        internal static object GetProfAlignName(object profAlign)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ProfAlign)profAlign).name;
        }

        /// <summary>
        /// The state value is only meaningful when this flag is true; otherwise GetProfAlignState
        /// returns the enum's default value.
        /// </summary>
        internal static bool IsProfAlignStateSpecified(object profAlign)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ProfAlign)profAlign).stateSpecified;
        }

        internal static Alrinor.Sprout.Data.LandXml.V10.stateType GetProfAlignState(object profAlign)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ProfAlign)profAlign).state;
        }

        /// <summary>
        /// Maps the LandXML state enum to the project's AlignmentState by way of ToAlignmentState.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Infrastructure.AlignmentState ConvertAlignmentState(Alrinor.Sprout.Data.LandXml.V10.stateType stateType)
        {
            return ToAlignmentState(stateType);
        }

        /// <summary>
        /// Returns whatever DetermineSetupID returns for the alignment, as an object.
        /// </summary>
        internal static object GetAlignmentSetupId(object alignment)
        {
            return DetermineSetupID(alignment);
        }

#if OTHER_DOMAIN_VERSION
        internal static object GetFeatureItems(object feature)
        {
#if OTHER_DOMAIN_VERSION
            return ((Alrinor.Sprout.Data.LandXml.V10.Feature)feature).Items;
#endif
        }
#endif

        internal static object GetSurveyEquipment(object survey)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.Survey)survey).Equipment;
        }

        internal static object GetEquipmentItem(object equipment)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.Equipment)equipment).Item;
        }

        internal static object GetInstrumentModel(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).model;
        }

        internal static void SetInstrumentInfoName(object instrumentInfo, object name)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSInstrumentInfo)instrumentInfo).Name = (string)name;
        }

        internal static object GetInstrumentManufacturer(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).manufacturer;
        }

        internal static void SetInstrumentInfoManufacturer(object instrumentInfo, object manufacturer)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSInstrumentInfo)instrumentInfo).Manufacturer = (string)manufacturer;
        }

        internal static object GetInstrumentSerialNumber(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).serialNumber;
        }

        internal static void SetInstrumentInfoSerialNumber(object instrumentInfo, object serialNumber)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSInstrumentInfo)instrumentInfo).SerialNumber = (string)serialNumber;
        }

        /// <summary>
        /// The precision field holds its default value unless this flag is true, so check the flag
        /// before using GetZenithAnglePrecision.
        /// </summary>
        internal static bool IsZenithAnglePrecisionSpecified(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).zenithAnglePrecisionSpecified;
        }

        internal static double GetZenithAnglePrecision(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).zenithAnglePrecision;
        }

        /// <summary>
        /// Converts a value in the given angular unit through the Units extension, so the result is
        /// in whatever unit ToAngle produces.
        /// </summary>
        internal static double ConvertToAngle(double value, Alrinor.Sprout.Math.Units.AngularUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(value, unit);
        }

        internal static void SetVerticalAngleAccuracy(object instrumentInfo, double accuracy)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSInstrumentInfo)instrumentInfo).VerticalAngleAccuracy = accuracy;
        }

        /// <summary>
        /// Same rule as the zenith precision: read GetHorizAnglePrecision only when this flag is
        /// true.
        /// </summary>
        internal static bool IsHorizAnglePrecisionSpecified(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).horizAnglePrecisionSpecified;
        }

        internal static double GetHorizAnglePrecision(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).horizAnglePrecision;
        }

        internal static void SetHorizontalAngleAccuracy(object instrumentInfo, double accuracy)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSInstrumentInfo)instrumentInfo).HorizontalAngleAccuracy = accuracy;
        }

        /// <summary>
        /// The collimation value is meaningful only when this flag is true.
        /// </summary>
        internal static bool IsHorizCollimationSpecified(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).horizCollimationSpecified;
        }

        internal static double GetHorizCollimation(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).horizCollimation;
        }

        /// <summary>
        /// The horizontal collimation from the file is stored on the calibration as
        /// HzCollimationError.
        /// </summary>
        internal static void SetHzCollimationError(object calibration, double error)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSCalibration)calibration).HzCollimationError = error;
        }

        /// <summary>
        /// The vertical collimation value is meaningful only when this flag is true.
        /// </summary>
        internal static bool IsVertCollimationSpecified(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).vertCollimationSpecified;
        }

        internal static double GetVertCollimation(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).vertCollimation;
        }

        /// <summary>
        /// The vertical collimation from the file is stored on the calibration as
        /// VerticalIndexError.
        /// </summary>
        internal static void SetVerticalIndexError(object calibration, double error)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSCalibration)calibration).VerticalIndexError = error;
        }

        /// <summary>
        /// Returns the shared TPSCorrection.Default object, not a fresh instance.
        /// </summary>
        internal static object GetDefaultCorrection()
        {
            return Alrinor.Sprout.Dom.Tps.TPSCorrection.Default;
        }

        /// <summary>
        /// May be null when the instrument element carries no corrections.
        /// </summary>
        internal static object GetInstrumentCorrections(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).Corrections;
        }

        /// <summary>
        /// Read the coefficient only when this flag is true; otherwise the field holds its default
        /// value.
        /// </summary>
        internal static bool IsRefractionCoefficientSpecified(object corrections)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.Corrections)corrections).refractionCoefficientSpecified;
        }

        internal static double GetRefractionCoefficient(object corrections)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.Corrections)corrections).refractionCoefficient;
        }

        internal static void SetRefractionCoefficient(object correction, double coefficient)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSCorrection)correction).RefractionCoefficient = coefficient;
        }

        internal static object GetSurveyHeader(object survey)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.Survey)survey).SurveyHeader;
        }

        /// <summary>
        /// The start time is meaningful only when this flag is true.
        /// </summary>
        internal static bool IsStartTimeSpecified(object header)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.SurveyHeader)header).startTimeSpecified;
        }

        internal static System.DateTime GetStartTime(object header)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.SurveyHeader)header).startTime;
        }

        /// <summary>
        /// The temperature is meaningful only when this flag is true.
        /// </summary>
        internal static bool IsTemperatureSpecified(object header)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.SurveyHeader)header).temperatureSpecified;
        }

        internal static double GetTemperature(object header)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.SurveyHeader)header).temperature;
        }

        /// <summary>
        /// Converts a value in the given temperature unit through the Units extension.
        /// </summary>
        internal static double ConvertToTemperature(double value, Alrinor.Sprout.Math.Units.TemperatureUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToTemperature(value, unit);
        }

        internal static void SetDryTemperature(object correction, double temperature)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSCorrection)correction).DryTemperature = temperature;
        }

        /// <summary>
        /// Only the presence flag is read here; no pressure value is returned alongside it.
        /// </summary>
        internal static bool IsPressureSpecified(object header)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.SurveyHeader)header).pressureSpecified;
        }

        /// <summary>
        /// Converts a value in the given pressure unit through the Units extension.
        /// </summary>
        internal static double ConvertToPressure(double value, Alrinor.Sprout.Math.Units.PressureUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToPressure(value, unit);
        }

        /// <summary>
        /// Read without any presence flag, so an absent attribute gives the field's default value.
        /// </summary>
        internal static double GetScaleFactor(object header)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.SurveyHeader)header).scaleFactor;
        }

        /// <summary>
        /// The header's scale factor is stored as the scale factor at the central meridian.
        /// </summary>
        internal static void SetScaleFactorCentralMeridian(object correction, double scaleFactor)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSCorrection)correction).ScaleFactorCentralMeridian = scaleFactor;
        }

        internal static object GetCorrectionsItems(object corrections)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.Corrections)corrections).Items;
        }

        internal static object GetInstrumentId(object instrument)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentDetails)instrument).id;
        }

        /// <summary>
        /// The argument must be a ChunkedCollectionBase of IMeasurement; any other collection type
        /// throws.
        /// </summary>
        internal static int GetMeasurementCount(object measurements)
        {
            return ((Alrinor.Sprout.Utility.Collections.ChunkedCollectionBase<Alrinor.Sprout.Dom.IMeasurement>)measurements).Count;
        }

        internal static double GetReducedTargetHeight(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).targetHeight;
        }

        internal static object GetReducedTargetPoint(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).TargetPoint;
        }

        /// <summary>
        /// The correction must implement ITPSCorrection; null clears it.
        /// </summary>
        internal static void SetMeasurementCorrection(object measurement, object correction)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSMeasurement)measurement).Correction = (Alrinor.Sprout.Dom.Tps.ITPSCorrection)correction;
        }

        /// <summary>
        /// Delegates to MeasurementExtensions.TargetTechnicalPoint to get the measurement's target
        /// point.
        /// </summary>
        internal static object GetTargetTechnicalPoint(object measurement)
        {
            return Alrinor.Sprout.Dom.MeasurementExtensions.TargetTechnicalPoint((Alrinor.Sprout.Dom.IMeasurement)measurement);
        }

        /// <summary>
        /// Read the angle only when this flag is true.
        /// </summary>
        internal static bool IsReducedHorizAngleSpecified(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).horizAngleSpecified;
        }

        internal static double GetReducedHorizAngle(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).horizAngle;
        }

        internal static void SetHorizontalAngle(object measurement, double angle)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSMeasurement)measurement).HorizontalAngle = angle;
        }

        internal static bool IsReducedZenithAngleSpecified(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).zenithAngleSpecified;
        }

        internal static double GetReducedZenithAngle(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).zenithAngle;
        }

        /// <summary>
        /// Uses ToVerticalAngle, not ToAngle, so zenith values go through the vertical-angle
        /// conversion.
        /// </summary>
        internal static double ConvertToVerticalAngle(double value, Alrinor.Sprout.Math.Units.AngularUnit unit)
        {
            return Alrinor.Sprout.Math.Units.AngleExtensions.ToVerticalAngle(value, unit);
        }

        internal static void SetVerticalAngle(object measurement, double angle)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSMeasurement)measurement).VerticalAngle = angle;
        }

        /// <summary>
        /// Read the slope distance only when this flag is true.
        /// </summary>
        internal static bool IsReducedSlopeDistanceSpecified(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).slopeDistanceSpecified;
        }

        internal static double GetReducedSlopeDistance(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).slopeDistance;
        }

        internal static void SetSlopeDistance(object measurement, double distance)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSMeasurement)measurement).SlopeDistance = distance;
        }

        /// <summary>
        /// Read the date only when this flag is true.
        /// </summary>
        internal static bool IsReducedDateSpecified(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).dateSpecified;
        }

        internal static System.DateTime GetReducedDate(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).date;
        }

        internal static System.DateTime GetSetupDateTime(object setup)
        {
            return ((Alrinor.Sprout.Dom.Setup)setup).DateTime;
        }

        /// <summary>
        /// The == operator compares ticks only and ignores DateTimeKind, so a local and a UTC value
        /// with the same ticks count as equal.
        /// </summary>
        internal static bool AreDateTimesEqual(System.DateTime first, System.DateTime second)
        {
            return first == second;
        }

        internal static object GetSetupTechnicalPoint(object setup)
        {
            return ((Alrinor.Sprout.Dom.Setup)setup).TechnicalPoint;
        }

        internal static void SetTechnicalPointDateTime(object technicalPoint, System.DateTime dateTime)
        {
            ((Alrinor.Sprout.Dom.ITechnicalPoint)technicalPoint).DateTime = dateTime;
        }

        /// <summary>
        /// Read without any presence flag, so an absent attribute gives the field's default value.
        /// </summary>
        internal static double GetReducedHorizDistance(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).horizDistance;
        }

        internal static void SetHorizontalDistance(object measurement, double distance)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSMeasurement)measurement).HorizontalDistance = distance;
        }

        /// <summary>
        /// Read the vertical distance only when this flag is true.
        /// </summary>
        internal static bool IsReducedVertDistanceSpecified(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).vertDistanceSpecified;
        }

        internal static double GetReducedVertDistance(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).vertDistance;
        }

        internal static double GetReflectorHeight(object target)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSTarget)target).ReflectorHeight;
        }

        internal static void SetVerticalDistance(object measurement, double distance)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSMeasurement)measurement).VerticalDistance = distance;
        }

        /// <summary>
        /// Needed because a NaN value never compares equal to anything, NaN included.
        /// </summary>
        internal static bool IsNaN(double value)
        {
            return double.IsNaN(value);
        }

        internal static double GetVerticalDistance(object measurement)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSMeasurement)measurement).VerticalDistance;
        }

        /// <summary>
        /// May be null when the observation has no offset element.
        /// </summary>
        internal static object GetReducedOffsetVals(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.ReducedObservation)observation).OffsetVals;
        }

        /// <summary>
        /// The offset must implement IOffset; null clears it.
        /// </summary>
        internal static void SetMeasurementOffset(object measurement, object offset)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSMeasurement)measurement).Offset = (Alrinor.Sprout.Dom.IOffset)offset;
        }

        /// <summary>
        /// Read the in/out offset only when this flag is true.
        /// </summary>
        internal static bool IsOffsetInOutSpecified(object offsetVals)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.OffsetVals)offsetVals).offsetInOutSpecified;
        }

        internal static double GetOffsetInOut(object offsetVals)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.OffsetVals)offsetVals).offsetInOut;
        }

        internal static void SetOffsetLength(object offset, double length)
        {
            ((Alrinor.Sprout.Dom.IOffset)offset).Length = length;
        }

        internal static object GetMeasurementOffset(object measurement)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSMeasurement)measurement).Offset;
        }

        internal static void SetOffsetRight(object offset, double right)
        {
            ((Alrinor.Sprout.Dom.IOffset)offset).Right = right;
        }

        internal static void SetOffsetUp(object offset, double up)
        {
            ((Alrinor.Sprout.Dom.IOffset)offset).Up = up;
        }

        /// <summary>
        /// Read the azimuth only when this flag is true.
        /// </summary>
        internal static bool IsBacksightAzimuthSpecified(object backsight)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.Backsight)backsight).azimuthSpecified;
        }

        internal static object GetSetupApplication(object instrumentSetup)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup)instrumentSetup).SetupApplication;
        }

        /// <summary>
        /// Assigns through the ITPSInstrumentSetup interface, so any implementation is accepted.
        /// </summary>
        internal static void SetSetupApplication(object instrumentSetup, object application)
        {
            ((Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup)instrumentSetup).SetupApplication = (Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)application;
        }

        internal static void SetSetupMethod(object application, Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod setupMethod)
        {
            ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)application).SetupMethod = setupMethod;
        }

        internal static double GetBacksightAzimuth(object backsight)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.Backsight)backsight).azimuth;
        }

        internal static void SetUserEnteredAzimuth(object application, double azimuth)
        {
            ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)application).UserEnteredAzimuth = azimuth;
        }

        /// <summary>
        /// Names the setup that the raw observation targets.
        /// </summary>
        internal static object GetRawTargetSetupId(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).targetSetupID;
        }

        internal static object GetRawTargetPoint(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).TargetPoint;
        }

        /// <summary>
        /// Casts to TPSInstrumentMeasurement, which is narrower than the TPSMeasurement used by the
        /// other measurement setters here.
        /// </summary>
        internal static void SetMeasurementCalibration(object measurement, object calibration)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSInstrumentMeasurement)measurement).Calibration = (Alrinor.Sprout.Dom.Tps.ITPSCalibration)calibration;
        }

        internal static Alrinor.Sprout.Dom.PointRole GetPointRole(object technicalPoint)
        {
            return ((Alrinor.Sprout.Dom.ITechnicalPoint)technicalPoint).PointRole;
        }

        internal static object GetMeasurementTarget(object measurement)
        {
            return ((Alrinor.Sprout.Dom.MeasurementEntity)measurement).Target;
        }

        internal static bool IsRawHorizAngleSpecified(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).horizAngleSpecified;
        }

        internal static double GetRawHorizAngle(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).horizAngle;
        }

        internal static bool IsRawZenithAngleSpecified(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).zenithAngleSpecified;
        }

        internal static double GetRawZenithAngle(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).zenithAngle;
        }

        internal static bool IsRawSlopeDistanceSpecified(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).slopeDistanceSpecified;
        }

        internal static double GetRawSlopeDistance(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).slopeDistance;
        }

        /// <summary>
        /// Returns the raw boolean; SetFaceKind is what stores the resulting FaceKind on the
        /// measurement.
        /// </summary>
        internal static bool IsDirectFace(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).directFace;
        }

        internal static void SetFaceKind(object measurement, Alrinor.Sprout.Dom.Tps.FaceKind faceKind)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSInstrumentMeasurement)measurement).FaceKind = faceKind;
        }

        /// <summary>
        /// Read the timestamp only when this flag is true.
        /// </summary>
        internal static bool IsTimeStampSpecified(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).timeStampSpecified;
        }

        internal static System.DateTime GetTimeStamp(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).timeStamp;
        }

        internal static object GetRawItems(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).Items;
        }

        /// <summary>
        /// Read without any presence flag, so an absent attribute gives the field's default value.
        /// </summary>
        internal static double GetRawHorizDistance(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).horizDistance;
        }

        /// <summary>
        /// Read the vertical distance only when this flag is true.
        /// </summary>
        internal static bool IsRawVertDistanceSpecified(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).vertDistanceSpecified;
        }

        internal static double GetRawVertDistance(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).vertDistance;
        }

        internal static double GetInstrumentHeight(object instrumentSetup)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup)instrumentSetup).InstrumentHeight;
        }

        internal static double GetHorizontalDistance(object measurement)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSMeasurement)measurement).HorizontalDistance;
        }

        internal static object GetRawOffsetVals(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).OffsetVals;
        }

        /// <summary>
        /// Read the left/right offset only when this flag is true.
        /// </summary>
        internal static bool IsOffsetLeftRightSpecified(object offsetVals)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.OffsetVals)offsetVals).offsetLeftRightSpecified;
        }

        internal static double GetOffsetLeftRight(object offsetVals)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.OffsetVals)offsetVals).offsetLeftRight;
        }

        /// <summary>
        /// Read without any presence flag, so an absent attribute gives the field's default value.
        /// </summary>
        internal static double GetOffsetUpDown(object offsetVals)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.OffsetVals)offsetVals).offsetUpDown;
        }

        /// <summary>
        /// Delegates to ReduceOffsetFromRawObservation, which works from the measurement's raw
        /// observation values.
        /// </summary>
        internal static void ReduceOffset(object measurement)
        {
            Alrinor.Sprout.Dom.TPSMeasurementExtensions.ReduceOffsetFromRawObservation((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)measurement);
        }

        internal static Alrinor.Sprout.Data.LandXml.V10.purposeType GetRawPurpose(object observation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.RawObservation)observation).purpose;
        }

        internal static double GetHorizontalAngle(object measurement)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSMeasurement)measurement).HorizontalAngle;
        }

        internal static object GetPointId(object technicalPoint)
        {
            return Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId((Alrinor.Sprout.Dom.ITechnicalPoint)technicalPoint);
        }

        /// <summary>
        /// Forwards all arguments to Alrinor.Sprout.Data.LandXml.Conversion.AddTPSSetupObservation; both flags are passed
        /// through unchanged.
        /// </summary>
        internal static void AddSetupObservation(object instrumentSetup, object measurement, object technicalPoint, bool isBacksight, bool setFreeStationTargetUsage)
        {
            Alrinor.Sprout.Data.LandXml.Conversion.AddTPSSetupObservation((Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup)instrumentSetup, (Alrinor.Sprout.Dom.Tps.ITPSMeasurement)measurement, (Alrinor.Sprout.Dom.ITechnicalPoint)technicalPoint, isBacksight, setFreeStationTargetUsage);
        }

        internal static double GetBacksightCircle(object backsight)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.Backsight)backsight).circle;
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// The measurement must be a TPSInstrumentMeasurement, or the cast throws before the check
        /// runs.
        /// </summary>
        internal static bool CanAddSetupObservation(object instrumentSetup, object measurement)
        {
#if OTHER_DOMAIN_VERSION
            return LandXmlFileImport.CanAddAsTpsSetupObservation((Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup)instrumentSetup, (Alrinor.Sprout.Dom.Tps.TPSInstrumentMeasurement)measurement);
#endif
        }
#endif

        internal static object GetReflectorName(object reflector)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSReflector)reflector).Name;
        }

        internal static double GetReflectorConstant(object reflector)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSReflector)reflector).Constant;
        }

        internal static bool IsBacksightTargetHeightSpecified(object backsight)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.Backsight)backsight).targetHeightSpecified;
        }

        internal static double GetBacksightTargetHeight(object backsight)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.Backsight)backsight).targetHeight;
        }

        internal static void SetReflectorHeight(object target, double height)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSTarget)target).ReflectorHeight = height;
        }

        internal static Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod GetSetupMethod(object application)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)application).SetupMethod;
        }

        /// <summary>
        /// Casts to the concrete TPSInstrumentSetup, while GetInstrumentHeight accepts any
        /// ITPSInstrumentSetup.
        /// </summary>
        internal static void SetInstrumentHeight(object instrumentSetup, double height)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup)instrumentSetup).InstrumentHeight = height;
        }

        /// <summary>
        /// Also needs the concrete TPSInstrumentSetup; the info must implement ITPSInstrumentInfo.
        /// </summary>
        internal static void SetInstrumentInfo(object instrumentSetup, object instrumentInfo)
        {
            ((Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup)instrumentSetup).InstrumentInfo = (Alrinor.Sprout.Dom.Tps.ITPSInstrumentInfo)instrumentInfo;
        }

        /// <summary>
        /// Reads the LandXML InstrumentSetup, not the project's setup of the same name.
        /// </summary>
        internal static double GetOrientationAzimuth(object instrumentSetup)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentSetup)instrumentSetup).orientationAzimuth;
        }

        internal static object GetSetupItems(object instrumentSetup)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentSetup)instrumentSetup).Items;
        }

        internal static object GetStationName(object instrumentSetup)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentSetup)instrumentSetup).stationName;
        }

        internal static object GetInstrumentSetupId(object instrumentSetup)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.InstrumentSetup)instrumentSetup).id;
        }

        /// <summary>
        /// Reads the project's TPSInstrumentSetup, unlike the LandXML accessors around it.
        /// </summary>
        internal static object GetInstrumentSetupApplication(object instrumentSetup)
        {
            return ((Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup)instrumentSetup).SetupApplication;
        }

        internal static object GetSetupObservationMeasurement(object setupObservation)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupObservation)setupObservation).Measurement;
        }

        internal static System.DateTime GetMeasurementDateTime(object measurement)
        {
            return ((Alrinor.Sprout.Dom.IMeasurement)measurement).DateTime;
        }

        internal static object GetSetupEntityTechnicalPoint(object setup)
        {
            return ((Alrinor.Sprout.Dom.SetupEntity)setup).TechnicalPoint;
        }

        internal static System.DateTime GetSetupEntityDateTime(object setup)
        {
            return ((Alrinor.Sprout.Dom.SetupEntity)setup).DateTime;
        }

        /// <summary>
        /// Reads through the ITransformationSet interface; the next method needs the concrete
        /// TransformationSet.
        /// </summary>
        internal static object GetTransformationSetName(object transformationSet)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet)transformationSet).Name;
        }

        internal static object GetConcreteTransformationSetName(object transformationSet)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet)transformationSet).Name;
        }

        internal static double GetContourElevation(object contour)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.Contour)contour).elev;
        }

        internal static object GetContourPoints(object contour)
        {
            // Returns the contour's 2D point list.
            return ((Alrinor.Sprout.Data.LandXml.V10.Contour)contour).PntList2D;
        }

        internal static object GetStaEquationDescription(object staEquation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.StaEquation)staEquation).desc;
        }

        internal static double GetStaInternal(object staEquation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.StaEquation)staEquation).staInternal;
        }

        /// <summary>
        /// The back station of the equation.
        /// </summary>
        internal static double GetStaBack(object staEquation)
        {
            return ((Alrinor.Sprout.Data.LandXml.V10.StaEquation)staEquation).staBack;
        }

        /// <summary>
        /// Sets the equation's along-alignment distance.
        /// </summary>
        internal static void SetStationEquationDistance(object stationEquation, double distance)
        {
            ((Alrinor.Sprout.Dom.Infrastructure.StationEquation)stationEquation).Distance = distance;
        }

        internal static void SetStationEquationDistanceAhead(object stationEquation, double distanceAhead)
        {
            ((Alrinor.Sprout.Dom.Infrastructure.StationEquation)stationEquation).DistanceAhead = distanceAhead;
        }
    }
}
