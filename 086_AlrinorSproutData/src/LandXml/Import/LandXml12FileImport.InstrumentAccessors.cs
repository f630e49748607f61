namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math.Units;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Xml.Linq;

    internal partial class LandXml12FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Each helper takes its target as object and casts it to the concrete type. A wrong type
        /// throws InvalidCastException; a null target throws NullReferenceException when a member
        /// is read or written.
        /// </summary>
        internal static void SetInstrumentInfoType(object a, object b)
        {
            ((TPSInstrumentInfo) a).Type = (string) b;
        }

        /// <summary>
        /// The generated V12 types pair each optional XML attribute with a *Specified flag. When
        /// the flag is false the value field holds the type default, such as 0 or
        /// DateTime.MinValue, so callers check the flag before reading the value.
        /// </summary>
        internal static bool IsZenithAnglePrecisionSpecified(object a) => ((V12.InstrumentDetails) a).zenithAnglePrecisionSpecified;

        internal static bool IsHorizAnglePrecisionSpecified(object a) => ((V12.InstrumentDetails) a).horizAnglePrecisionSpecified;

        /// <summary>
        /// The result is in the application's internal angle representation, worked out from the
        /// file's AngularUnit, so a wrong unit scales every angle read.
        /// </summary>
        internal static double ConvertAngle(double a, AngularUnit b) => a.ToAngle(b);

        internal static void SetHorizontalAngleAccuracy(object a, double b)
        {
            ((TPSInstrumentInfo) a).HorizontalAngleAccuracy = b;
        }

        internal static bool IsHorizCollimationSpecified(object a) => ((V12.InstrumentDetails) a).horizCollimationSpecified;

        internal static double GetHorizCollimation(object a) => ((V12.InstrumentDetails) a).horizCollimation;

        internal static void SetVerticalIndexError(object a, double b)
        {
            ((TPSCalibration) a).VerticalIndexError = b;
        }

        internal static bool IsStadiaFactorSpecified(object a) => ((V12.InstrumentDetails) a).stadiaFactorSpecified;

        internal static double GetStadiaFactor(object a) => ((V12.InstrumentDetails) a).stadiaFactor;

        internal static void SetStadiaFactor(object a, double b)
        {
            ((TPSCalibration) a).StadiaFactor = b;
        }

        /// <summary>
        /// This returns the shared default correction object. Anything that sets fields on the
        /// result sets them on whatever TPSCorrection.Default returns, so a caller that wants its
        /// own correction needs a separate instance.
        /// </summary>
        internal static object GetDefaultCorrection() => TPSCorrection.Default;

        internal static object GetInstrumentCorrections(object a) => ((V12.InstrumentDetails) a).Corrections;

        internal static bool IsRefractionCoefficientSpecified(object a) => ((V12.Corrections) a).refractionCoefficientSpecified;

        internal static double GetRefractionCoefficient(object a) => ((V12.Corrections) a).refractionCoefficient;

        internal static object GetSurveyHeader(object a) => ((V12.Survey) a).SurveyHeader;

        internal static bool IsStartTimeSpecified(object a) => ((V12.SurveyHeader) a).startTimeSpecified;

        internal static DateTime GetStartTime(object a) => ((V12.SurveyHeader) a).startTime;

        /// <summary>
        /// DateTime.SpecifyKind only relabels the Kind. The ticks stay the same, so no time zone
        /// conversion takes place.
        /// </summary>
        internal static DateTime SpecifyKind(DateTime a, DateTimeKind b) => DateTime.SpecifyKind(a, b);

        internal static void SetCorrectionCreated(object a, DateTime b)
        {
            ((TPSCorrection) a).Created = b;
        }

        internal static bool IsTemperatureSpecified(object a) => ((V12.SurveyHeader) a).temperatureSpecified;

        internal static double GetTemperature(object a) => ((V12.SurveyHeader) a).temperature;

        /// <summary>
        /// This uses the same unit-driven pattern as ConvertAngle. It is kept apart because
        /// temperature scales differ by an offset as well as a factor, so an angle or length
        /// conversion cannot be reused.
        /// </summary>
        internal static double ConvertTemperature(double a, TemperatureUnit b) => a.ToTemperature(b);

        internal static void SetDryTemperature(object a, double b)
        {
            ((TPSCorrection) a).DryTemperature = b;
        }

        internal static bool IsPressureSpecified(object a) => ((V12.SurveyHeader) a).pressureSpecified;

        internal static double GetPressure(object a) => ((V12.SurveyHeader) a).pressure;

        internal static void SetPressure(object a, double b)
        {
            ((TPSCorrection) a).Pressure = b;
        }

        internal static bool IsScaleFactorSpecified(object a) => ((V12.SurveyHeader) a).scaleFactorSpecified;

        internal static double GetScaleFactor(object a) => ((V12.SurveyHeader) a).scaleFactor;

        internal static void SetScaleFactorCentralMeridian(object a, double b)
        {
            ((TPSCorrection) a).ScaleFactorCentralMeridian = b;
        }

        /// <summary>
        /// The cast is to the chunked collection base, so the object passed in has to derive from
        /// ChunkedCollectionBase&lt;IMeasurement&gt; and cannot be any IMeasurement list.
        /// </summary>
        internal static int GetMeasurementCount(object a) => ((Alrinor.Sprout.Utility.Collections.ChunkedCollectionBase<IMeasurement>) a).Count;

        internal static bool IsReducedTargetHeightSpecified(object a) => ((V12.ReducedObservation) a).targetHeightSpecified;

        internal static double GetReducedTargetHeight(object a) => ((V12.ReducedObservation) a).targetHeight;

        internal static object GetReducedTargetPoint(object a) => ((V12.ReducedObservation) a).TargetPoint;

        internal static void SetMeasurementCorrection(object a, object b)
        {
            ((TPSMeasurement) a).Correction = (ITPSCorrection) b;
        }

        /// <summary>
        /// This calls extension methods on IMeasurement, so the result depends on how those
        /// extensions resolve the target.
        /// </summary>
        internal static object GetTargetTechnicalPoint(object a) => ((IMeasurement) a).TargetTechnicalPoint();

        internal static object GetMeasurementTarget(object a) => ((MeasurementEntity) a).Target;

        internal static bool IsReducedHorizAngleSpecified(object a) => ((V12.ReducedObservation) a).horizAngleSpecified;

        internal static double GetReducedHorizAngle(object a) => ((V12.ReducedObservation) a).horizAngle;

        internal static void SetHorizontalAngle(object a, double b)
        {
            ((TPSMeasurement) a).HorizontalAngle = b;
        }

        /// <summary>
        /// The zenith angle is read without checking a Specified flag, so a missing attribute comes
        /// through as 0.
        /// </summary>
        internal static double GetReducedZenithAngle(object a) => ((V12.ReducedObservation) a).zenithAngle;

        /// <summary>
        /// Vertical angles go through ToVerticalAngle rather than ToAngle. Zenith-referenced values
        /// may need their own conversion in addition to unit scaling.
        /// </summary>
        internal static double ConvertVerticalAngle(double a, AngularUnit b) => a.ToVerticalAngle(b);

        internal static void SetVerticalAngle(object a, double b)
        {
            ((TPSMeasurement) a).VerticalAngle = b;
        }

        internal static bool IsReducedSlopeDistanceSpecified(object a) => ((V12.ReducedObservation) a).slopeDistanceSpecified;

        internal static double GetReducedSlopeDistance(object a) => ((V12.ReducedObservation) a).slopeDistance;

        internal static void SetSlopeDistance(object a, double b)
        {
            ((TPSMeasurement) a).SlopeDistance = b;
        }

        /// <summary>
        /// The date is read without checking a Specified flag. A missing date arrives as
        /// DateTime.MinValue, which only compares equal to a setup time that is also MinValue.
        /// </summary>
        internal static DateTime GetReducedObservationDate(object a) => ((V12.ReducedObservation) a).date;

        internal static DateTime GetSetupDateTime(object a) => ((Setup) a).DateTime;

        /// <summary>
        /// This is exact tick equality. The Kind is ignored, so Local and Utc values with the same
        /// ticks count as equal.
        /// </summary>
        internal static bool AreEqual(DateTime a, DateTime b) => (a == b);

#if OTHER_VERSION // another version of GetSetupTechnicalPoint; the fuller one is built from LandXml12FileImport.GpsAccessors.cs
        internal static object GetSetupTechnicalPoint(object a) => ((Setup) a).TechnicalPoint;
#endif


        /// <summary>
        /// The horizontal distance is read without its Specified flag, even though
        /// IsRawHorizDistanceSpecified exists for the raw type.
        /// </summary>
        internal static double GetReducedHorizDistance(object a) => ((V12.ReducedObservation) a).horizDistance;

        internal static void SetHorizontalDistance(object a, double b)
        {
            ((TPSMeasurement) a).HorizontalDistance = b;
        }

        internal static bool IsReducedVertDistanceSpecified(object a) => ((V12.ReducedObservation) a).vertDistanceSpecified;

        internal static double GetReducedVertDistance(object a) => ((V12.ReducedObservation) a).vertDistance;

        /// <summary>
        /// The instrument height and the reflector height together let a vertical distance be
        /// brought from the instrument axis to the target, as in vert = dh + ih - rh.
        /// </summary>
        internal static double GetInstrumentHeight(object a) => ((ITPSInstrumentSetup) a).InstrumentHeight;

        internal static double GetReflectorHeight(object a) => ((TPSTarget) a).ReflectorHeight;

        internal static void SetVerticalDistance(object a, double b)
        {
            ((TPSMeasurement) a).VerticalDistance = b;
        }

        internal static double GetHorizontalDistance(object a) => ((TPSMeasurement) a).HorizontalDistance;

        internal static double GetVerticalDistance(object a) => ((TPSMeasurement) a).VerticalDistance;

        internal static object GetReducedOffsetVals(object a) => ((V12.ReducedObservation) a).OffsetVals;

        internal static void SetMeasurementOffset(object a, object b)
        {
            ((TPSMeasurement) a).Offset = (IOffset) b;
        }

        internal static bool IsOffsetInOutSpecified(object a) => ((V12.OffsetVals) a).offsetInOutSpecified;

        internal static object GetMeasurementOffset(object a) => ((TPSMeasurement) a).Offset;

        /// <summary>
        /// In the file an in/out offset is a single signed value. It becomes IOffset.Length, and
        /// the sign is kept.
        /// </summary>
        internal static double GetOffsetInOut(object a) => ((V12.OffsetVals) a).offsetInOut;

        internal static void SetOffsetLength(object a, double b)
        {
            ((IOffset) a).Length = b;
        }

        internal static bool IsOffsetLeftRightSpecified(object a) => ((V12.OffsetVals) a).offsetLeftRightSpecified;

        /// <summary>
        /// Left/right goes to IOffset.Right, so a positive value is read as an offset to the right.
        /// </summary>
        internal static double GetOffsetLeftRight(object a) => ((V12.OffsetVals) a).offsetLeftRight;

        internal static void SetOffsetRight(object a, double b)
        {
            ((IOffset) a).Right = b;
        }

        internal static bool IsOffsetUpDownSpecified(object a) => ((V12.OffsetVals) a).offsetUpDownSpecified;

        /// <summary>
        /// The raw path writes up/down to IOffset.Up with SetOffsetUp; the sign convention is the
        /// same as for Right.
        /// </summary>
        internal static double GetOffsetUpDown(object a) => ((V12.OffsetVals) a).offsetUpDown;

        internal static bool IsBacksightAzimuthSpecified(object a) => ((V12.Backsight) a).azimuthSpecified;

        internal static object GetSetupApplication(object a) => ((ITPSInstrumentSetup) a).SetupApplication;

        internal static void SetSetupApplication(object a, object b)
        {
            ((ITPSInstrumentSetup) a).SetupApplication = (ITPSSetupApplication) b;
        }

        internal static void SetSetupMethod(object a, TPSSetupMethod b)
        {
            ((ITPSSetupApplication) a).SetupMethod = b;
        }

        internal static void SetUserEnteredAzimuth(object a, double b)
        {
            ((ITPSSetupApplication) a).UserEnteredAzimuth = b;
        }

        internal static object GetBacksightPoint(object a) => ((V12.Backsight) a).BacksightPoint;

        internal static object GetRawTargetSetupId(object a) => ((V12.RawObservationType) a).targetSetupID;

        internal static bool IsRawTargetHeightSpecified(object a) => ((V12.RawObservationType) a).targetHeightSpecified;

        internal static object GetRawTargetPoint(object a) => ((V12.RawObservationType) a).TargetPoint;

        internal static void SetMeasurementCalibration(object a, object b)
        {
            ((TPSInstrumentMeasurement) a).Calibration = (ITPSCalibration) b;
        }

        internal static bool IsRoleLessThan(PointRole a, PointRole b) => a.IsLessThan(b);

        internal static bool IsRawHorizAngleSpecified(object a) => ((V12.RawObservationType) a).horizAngleSpecified;

        internal static double GetRawHorizAngle(object a) => ((V12.RawObservationType) a).horizAngle;

        internal static bool IsRawZenithAngleSpecified(object a) => ((V12.RawObservationType) a).zenithAngleSpecified;

        internal static double GetRawZenithAngle(object a) => ((V12.RawObservationType) a).zenithAngle;

        internal static bool IsRawSlopeDistanceSpecified(object a) => ((V12.RawObservationType) a).slopeDistanceSpecified;

        internal static double GetRawSlopeDistance(object a) => ((V12.RawObservationType) a).slopeDistance;

        internal static bool IsDirectFaceSpecified(object a) => ((V12.RawObservationType) a).directFaceSpecified;

        internal static bool GetDirectFace(object a) => ((V12.RawObservationType) a).directFace;

        internal static void SetFaceKind(object a, Alrinor.Sprout.Dom.Tps.FaceKind b)
        {
            ((TPSInstrumentMeasurement) a).FaceKind = b;
        }

        internal static bool IsRawTimeStampSpecified(object a) => ((V12.RawObservationType) a).timeStampSpecified;

        internal static DateTime GetRawTimeStamp(object a) => ((V12.RawObservationType) a).timeStamp;

        internal static void SetTechnicalPointDateTime(object a, DateTime b)
        {
            ((ITechnicalPoint) a).DateTime = b;
        }

        internal static object GetRawObservationItems(object a) => ((V12.RawObservationType) a).Items;

        internal static bool IsRawHorizDistanceSpecified(object a) => ((V12.RawObservationType) a).horizDistanceSpecified;

        internal static bool IsRawVertDistanceSpecified(object a) => ((V12.RawObservationType) a).vertDistanceSpecified;

        internal static double GetRawVertDistance(object a) => ((V12.RawObservationType) a).vertDistance;

        internal static object GetRawOffsetVals(object a) => ((V12.RawObservationType) a).OffsetVals;

        internal static void SetOffsetUp(object a, double b)
        {
            ((IOffset) a).Up = b;
        }

        /// <summary>
        /// This reduces the observation using the offsets already stored on it. Length, Right and
        /// Up have to be set before this is called, or the reduction uses stale or zero offsets.
        /// </summary>
        internal static void ReduceOffset(object a)
        {
            ((ITPSMeasurement) a).ReduceOffsetFromRawObservation();
        }

        internal static bool IsPurposeSpecified(object a) => ((V12.RawObservationType) a).purposeSpecified;

        internal static V12.purposeType GetPurpose(object a) => ((V12.RawObservationType) a).purpose;

        internal static double GetHorizontalAngle(object a) => ((TPSMeasurement) a).HorizontalAngle;

        internal static object GetTargetPointId(object a) => ((IMeasurement) a).TargetPointId();

        /// <summary>
        /// The two flags mark whether the observation is the backsight and whether it should be
        /// flagged as a free-station target.
        /// </summary>
        internal static void AddSetupObservation(object a, object b, object c, bool isBacksight, bool setFreeStationTargetUsage)
        {
            Alrinor.Sprout.Data.LandXml.Conversion.AddTPSSetupObservation((ITPSInstrumentSetup) a, (ITPSMeasurement) b, (ITechnicalPoint) c, isBacksight, setFreeStationTargetUsage);
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Call this before AddSetupObservation. The cast requires TPSInstrumentMeasurement, which
        /// is narrower than the ITPSMeasurement that AddSetupObservation accepts.
        /// </summary>
        internal static bool CanAddSetupObservation(object a, object b) => CanAddAsTpsSetupObservation((ITPSInstrumentSetup) a, (TPSInstrumentMeasurement) b);
#endif

        internal static double GetBacksightCircle(object a) => ((V12.Backsight) a).circle;

        internal static object GetReflectorName(object a) => ((TPSReflector) a).Name;

        internal static double GetReflectorConstant(object a) => ((TPSReflector) a).Constant;

        internal static void SetTargetReflector(object a, object b)
        {
            ((TPSTarget) a).Reflector = (ITPSReflector) b;
        }

        internal static double GetBacksightTargetHeight(object a) => ((V12.Backsight) a).targetHeight;

#if OTHER_VERSION // another version of SetSetupTechnicalPoint; the fuller one is built from LandXml12FileImport.GpsAccessors.cs
        internal static void SetSetupTechnicalPoint(object a, object b)
        {
            ((Setup) a).TechnicalPoint = (ITechnicalPoint) b;
        }
#endif

        internal static double GetSetupInstrumentHeight(object a) => ((V12.InstrumentSetup) a).instrumentHeight;

        internal static void SetInstrumentHeight(object a, double b)
        {
            ((TPSInstrumentSetup) a).InstrumentHeight = b;
        }

        internal static void SetInstrumentInfo(object a, object b)
        {
            ((TPSInstrumentSetup) a).InstrumentInfo = (ITPSInstrumentInfo) b;
        }

        internal static double GetOrientationAzimuth(object a) => ((V12.InstrumentSetup) a).orientationAzimuth;

        internal static object GetInstrumentSetupItems(object a) => ((V12.InstrumentSetup) a).Items;

        internal static object GetStationName(object a) => ((V12.InstrumentSetup) a).stationName;

        /// <summary>
        /// This writes the name back onto the parsed V12 point itself. The file model is changed in
        /// place, so later reads of that point see the new name.
        /// </summary>
        internal static void SetPointName(object a, object b)
        {
            ((V12.PointType) a).name = (string) b;
        }

        internal static DateTime ConvertToDateTime(object a) => ToDateTime(a);

        internal static object GetInstrumentSetupId(object a) => ((V12.InstrumentSetup) a).id;

        internal static object GetInstrumentSetupApplication(object a) => ((TPSInstrumentSetup) a).SetupApplication;

#if OTHER_VERSION // another version of GetMeasurementDateTime; the fuller one is built from LandXml12FileImport.GpsAccessors.cs
        internal static DateTime GetMeasurementDateTime(object a) => ((IMeasurement) a).DateTime;
#endif


        internal static object GetSetupEntityTechnicalPoint(object a) => ((SetupEntity) a).TechnicalPoint;

        internal static DateTime GetSetupEntityDateTime(object a) => ((SetupEntity) a).DateTime;

        /// <summary>
        /// Path.GetDirectoryName returns null for a root path or a null input, and throws when the
        /// path contains invalid characters.
        /// </summary>
        internal static object GetDirectoryName(object a) => Path.GetDirectoryName((string) a);

        internal static object GetFileName(object a) => Path.GetFileName((string) a);

        internal static void SetOriginalFilename(object a, object b)
        {
            ((DataSource) a).OriginalFilename = (string) b;
        }

        internal static void SetDataFormat(object a, object b)
        {
            ((DataSource) a).DataFormat = (string) b;
        }

        internal static void SetVersion(object a, VersionInfo b)
        {
            ((DataSource) a).Version = b;
        }

        internal static object GetAuthorCompany(object a) => ((V12.Author) a).company;

        internal static object GetApplicationManufacturer(object a) => ((V12.Application) a).manufacturer;

        internal static object GetApplicationName(object a) => ((V12.Application) a).name;

        /// <summary>
        /// Author company, application name and version are passed as strings. Null values are
        /// passed along and left to the shared checks.
        /// </summary>
        internal static bool IsExportedByAlrinor(object a, object b, object c) => IsExportByAlrinor((string) a, (string) b, (string) c);

        internal static object GetApplicationVersion(object a) => ((V12.Application) a).version;

        internal static bool IsLatestExportedByAlrinor(object a, object b, object c) => IsLatestExportByAlrinor((string) a, (string) b, (string) c);

        internal static object GetCreator(object a) => ((DataSource) a).Creator;

        /// <summary>
        /// Whether infrastructure may come through as breaklines depends on the exporting
        /// application, so this needs the same three identifying strings as the export checks.
        /// </summary>
        internal static bool MayContainInfrastructureAsBreaklines(object a, object b, object c) => CanContainInfrastructureAsBreaklines((string) a, (string) b, (string) c);

        internal static object GetProjectDescription(object a) => ((V12.Project) a).desc;

        internal static object GetOptions(object a) => ((DataContext) a).Options;

        internal static object GetUnitsItem(object a) => ((V12.Units) a).Item;

        internal static bool IsPointTimeStampSpecified(object a) => ((V12.PointType) a).timeStampSpecified;

        internal static bool IsDeterminedTimeStampSpecified(object a) => ((V12.PointType) a).determinedTimeStampSpecified;

        internal static DateTime GetDeterminedTimeStamp(object a) => ((V12.PointType) a).determinedTimeStamp;

        internal static DateTime GetPointTimeStamp(object a) => ((V12.PointType) a).timeStamp;

        internal static bool IsRoleSpecified(object a) => ((V12.PointType) a).roleSpecified;

        internal static object GetPointText(object a) => ((V12.PointType) a).Text;

        internal static bool IsLatitudeSpecified(object a) => ((V12.PointType) a).latitudeSpecified;

        internal static bool IsLongitudeSpecified(object a) => ((V12.PointType) a).longitudeSpecified;

        internal static void SetX(object a, double b)
        {
            ((Point3) a).X = b;
        }

        internal static double GetLongitude(object a) => ((V12.PointType) a).longitude;

        internal static double ConvertLongitude(double a, AngularUnit b) => a.ToLongitude(b);

        internal static void SetY(object a, double b)
        {
            ((Point3) a).Y = b;
        }

        internal static bool IsEllipsoidHeightSpecified(object a) => ((V12.PointType) a).ellipsoidHeightSpecified;

        internal static double GetEllipsoidHeight(object a) => ((V12.PointType) a).ellipsoidHeight;

        internal static void SetZ(object a, double b)
        {
            ((Point3) a).Z = b;
        }

        internal static void SetPositionCrs(object a, object b)
        {
            ((Position) a).CRS = (ICoordinateReferenceSystem) b;
        }

#if OTHER_VERSION // another version of SetPositionQuality; the fuller one is built from LandXml12FileImport.GpsAccessors.cs
        internal static void SetPositionQuality(object a, object b)
        {
            ((Position) a).Quality = (IQuality) b;
        }
#endif

        internal static void SetDimension(object a, DimensionKind b)
        {
            ((Shape) a).Dimension = b;
        }

#if OTHER_VERSION // another version of GetPositionCrs; the fuller one is built from LandXml12FileImport.GpsAccessors.cs
        internal static object GetPositionCrs(object a) => ((Position) a).CRS;
#endif


        internal static object GetCgPointObjectId(object a) => ((V12.CgPoint) a).oID;

        /// <summary>
        /// The role comes from the point's role attribute. Check IsRoleSpecified first, because
        /// otherwise the enum default is converted.
        /// </summary>
        internal static PointRole ConvertToPointRole(object a) => ToPointRole(a);

        internal static object GetAbstractPoint(object a) => ((TechnicalPoint) a).AbstractPoint;

        internal static object GetOrAddPointCode(object a, object b, object c) => ((IAbstractPoint) a).GetOrAddCodeInstance((string) b, (IDataSource) c);

        /// <summary>
        /// The third argument has to be an object[]; it is passed on as the params array. If the
        /// array is shorter than the highest placeholder index, string.Format throws
        /// FormatException.
        /// </summary>
        internal static object FormatString(object a, object b, object c) => string.Format((IFormatProvider) a, (string) b, (object[]) c);

        /// <summary>
        /// Imperial unit sets give angles and lat/long angles as separate enums, so each is mapped
        /// on its own.
        /// </summary>
        internal static V12.angularType GetImperialAngularUnit(object a) => ((V12.Imperial) a).angularUnit;

        /// <summary>
        /// Unit names are parsed from strings, so the enum has to be turned into text the unit
        /// parser recognises.
        /// </summary>
        internal static AreaUnit AreaUnitFromString(object a) => Area.UnitFromString((string) a);

        internal static V12.latLongAngularType GetImperialLatLongAngularUnit(object a) => ((V12.Imperial) a).latLongAngularUnit;

        internal static AngularUnit AngularUnitFromString(object a) => Angle.UnitFromString((string) a);
    }
}
