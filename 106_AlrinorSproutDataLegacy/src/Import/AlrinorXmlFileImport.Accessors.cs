/*
 * Wraps one-step reads and writes of properties, collection counts and forwarded library calls on
 * the import's XML input records, the level and TPS domain objects and the import result, each as
 * a static method. Every method here is a single statement with no checks of its own and no shared
 * state. Member access on a null argument throws NullReferenceException, while calls forwarded to
 * static extension helpers pass null through to them. Several getters return object, so callers
 * must cast the result, and any value-type property read through them is boxed. Optional XML
 * values come with a separate Specified flag that should be read before the value.
 */
namespace Alrinor.Sprout.Data.Legacy.Import
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Data.Legacy.Base;
    using Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Geomatics.Level;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Collections;

    using NLog;


    /// <summary>
    /// A data reader for AlrinorXml Import data.
    /// </summary>
    internal sealed partial class AlrinorXmlFileImport : AlrinorXmlFile
    {
#pragma warning disable SA1600 // Elements must be documented
        /// <summary>
        /// Writes the timestamp of a virtual point; GetVirtualTechnicalPointDateTime reads the same
        /// property back, so a value set here is what that getter returns.
        /// </summary>
        internal static void SetVirtualTechnicalPointDateTime(VirtualTechnicalPoint point, DateTime dateTime)
        {
            point.DateTime = dateTime;
        }

        /// <summary>
        /// Typed on the concrete Setup, unlike SetSetupTechnicalPoint, which assigns through the
        /// ISetup interface, and SetEntityTechnicalPoint, which takes a SetupEntity; pick the
        /// overload matching the static type held.
        /// </summary>
        internal static void SetTechnicalPoint(Setup setup, ITechnicalPoint technicalPoint)
        {
            setup.TechnicalPoint = technicalPoint;
        }

        internal static DateTime GetVirtualTechnicalPointDateTime(VirtualTechnicalPoint point)
        {
            return point.DateTime;
        }

        internal static void SetCollimationError(LevelInstrumentInfo info, double collimationError)
        {
            info.CollimationError = collimationError;
        }

        /// <summary>
        /// Returned as object, so the caller must cast to the sensor system type it expects; null
        /// comes back unchanged if the element was not set.
        /// </summary>
        internal static object GetSensorSystem(AlrinorXml xml)
        {
            return xml.Sensorsystem;
        }

        /// <summary>
        /// Dictionary, List and HashSet counts are read in constant time; for the dictionary this
        /// is the number of distinct keys, so two applications under one key count once.
        /// </summary>
        internal static int GetLineApplicationCount(Dictionary<string, LevelLineApplication> applications)
        {
            return applications.Count;
        }

        internal static int GetMeasureApplicationCount(List<LevelMeasureApplication> applications)
        {
            return applications.Count;
        }

        /// <summary>
        /// A HashSet holds each entity once under its equality rules, so adding an equal entity
        /// twice leaves this count at one.
        /// </summary>
        internal static int GetEntityCount(HashSet<Entity> entities)
        {
            return entities.Count;
        }

        /// <summary>
        /// Sets the source the import result reports; SetHasDataImported is a separate flag, so
        /// setting a source does not by itself mark data as imported.
        /// </summary>
        internal static void SetImportDataSource(ImportResult result, IDataSource dataSource)
        {
            result.DataSource = dataSource;
        }

        internal static void SetHasDataImported(ImportResult result, bool hasDataImported)
        {
            result.HasDataImported = hasDataImported;
        }

        internal static object GetStartPoint(LevelLineApplication application)
        {
            return application.StartPoint;
        }

        internal static object GetEndPoint(LevelLineApplication application)
        {
            return application.EndPoint;
        }

        /// <summary>
        /// Calls the extension method in static form, so a null point is handed to PointId itself
        /// rather than failing before the call.
        /// </summary>
        internal static object GetPointId(ITechnicalPoint point)
        {
            return TechnicalPointExtensions.PointId(point);
        }

        internal static object GetTarget(IMeasurement measurement)
        {
            return measurement.Target;
        }

        internal static void SetSetupTechnicalPoint(ISetup setup, ITechnicalPoint technicalPoint)
        {
            setup.TechnicalPoint = technicalPoint;
        }

        internal static void SetEndPoint(LevelLineApplication application, ITechnicalPoint endPoint)
        {
            application.EndPoint = endPoint;
        }

        internal static int GetLevelSetupCount(List<ILevelSetup> setups)
        {
            return setups.Count;
        }

        /// <summary>
        /// The boolean from TryCalculate is passed back unchanged; false means the adjustment could
        /// not be calculated with the given balance method.
        /// </summary>
        internal static bool TryCalculateAdjustment(LevelLineAdjustment adjustment, LevelLineBalanceMethod balanceMethod)
        {
            return adjustment.TryCalculate(balanceMethod);
        }

        /// <summary>
        /// The Dom qualifier is resolved through the enclosing namespaces, which pins which
        /// MetadataProviderExtensions type this binds to even though other namespaces are imported.
        /// </summary>
        internal static DateTime GetMetadataDateTime(IMetadataProvider provider)
        {
            return Dom.MetadataProviderExtensions.DateTime(provider);
        }

        internal static object GetLinePointId(AlrinorXmlJobApplicationLinePoint linePoint)
        {
            return linePoint.PointId;
        }

        internal static object GetLineMeasurementPointId(AlrinorXmlJobApplicationLineMeasurement lineMeasurement)
        {
            return lineMeasurement.PointId;
        }

        internal static DateTime GetTechnicalPointDateTime(ITechnicalPoint point)
        {
            return point.DateTime;
        }

        internal static LevelMeasurementKind GetLevelMeasurementKind(LevelMeasurement measurement)
        {
            return measurement.Kind;
        }

        internal static GsiCodingKind GetCodingKind(IGsiImportOptions options)
        {
            return options.CodingKind;
        }

        internal static object GetItems(AlrinorXml xml)
        {
            return xml.Items;
        }

        internal static object GetTpsMeasurementPointId(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.PointId;
        }

        internal static object GetCodePointId(AlrinorXmlJobCode code)
        {
            return code.PointId;
        }

        /// <summary>
        /// Empties the list in place, so every holder of the same list instance sees it empty
        /// afterwards; List&lt;T&gt;.Clear keeps the capacity, so refilling does not reallocate
        /// until it is exceeded.
        /// </summary>
        internal static void ClearTechnicalPoints(List<ITechnicalPoint> points)
        {
            points.Clear();
        }

        internal static int GetInstrumentSetupCount(Dictionary<string, ITPSInstrumentSetup> setups)
        {
            return setups.Count;
        }

        internal static int GetTpsMeasurementCount(ChunkedCollectionBase<ITPSMeasurement> measurements)
        {
            return measurements.Count;
        }

        internal static int GetTechnicalPointCount(HashSet<ITechnicalPoint> points)
        {
            return points.Count;
        }

        internal static object GetStationPointId(AlrinorXmlJobTpsStation station)
        {
            return station.PointId;
        }

        internal static void SetAbstractPoint(TechnicalPoint point, IAbstractPoint abstractPoint)
        {
            point.AbstractPoint = abstractPoint;
        }

        internal static void SetPointRole(TechnicalPoint point, PointRole pointRole)
        {
            point.PointRole = pointRole;
        }

        /// <summary>
        /// Reports whether the optional northing was present in the XML; when false, the value from
        /// GetStationNorthing is not data from the file and should not be used.
        /// </summary>
        internal static bool IsStationNorthingSpecified(AlrinorXmlJobTpsStation station)
        {
            return station.NorthingSpecified;
        }

        internal static double GetStationNorthing(AlrinorXmlJobTpsStation station)
        {
            return station.Northing;
        }

        internal static bool IsStationEastingSpecified(AlrinorXmlJobTpsStation station)
        {
            return station.EastingSpecified;
        }

        /// <summary>
        /// No Specified flag is consulted for the orthometric height, so an absent value cannot be
        /// told apart from a real one here.
        /// </summary>
        internal static double GetStationHeightOrtho(AlrinorXmlJobTpsStation station)
        {
            return station.HeightOrtho;
        }

        internal static void SetPointPosition(TechnicalPoint point, IPosition position)
        {
            point.Position = position;
        }

        /// <summary>
        /// One flag covers the station's date; date and time arrive as two separate DateTime values
        /// from GetStationDate and GetStationTime.
        /// </summary>
        internal static bool IsStationDateSpecified(AlrinorXmlJobTpsStation station)
        {
            return station.DateSpecified;
        }

        internal static DateTime GetStationDate(AlrinorXmlJobTpsStation station)
        {
            return station.Date;
        }

        /// <summary>
        /// Only the time-of-day part is meaningful when joining it with the date; for example, a
        /// date value plus the TimeOfDay of this value yields one instant.
        /// </summary>
        internal static DateTime GetStationTime(AlrinorXmlJobTpsStation station)
        {
            return station.Time;
        }

        internal static void SetPointDateTime(TechnicalPoint point, DateTime dateTime)
        {
            point.DateTime = dateTime;
        }

        internal static double GetStationInstrumentHeight(AlrinorXmlJobTpsStation station)
        {
            return station.InstrumentHeight;
        }

        internal static void SetInstrumentHeight(TPSInstrumentSetup setup, double instrumentHeight)
        {
            setup.InstrumentHeight = instrumentHeight;
        }

        /// <summary>
        /// Guards GetStationCentringAccuracy the same way the other Specified flags guard their
        /// values.
        /// </summary>
        internal static bool IsStationCentringAccuracySpecified(AlrinorXmlJobTpsStation station)
        {
            return station.CentringPositionAccuracySpecified;
        }

        internal static double GetStationCentringAccuracy(AlrinorXmlJobTpsStation station)
        {
            return station.CentringPositionAccuracy;
        }

        /// <summary>
        /// Stores the orientation azimuth on the instrument setup as given, without unit conversion
        /// or normalisation.
        /// </summary>
        internal static void SetOrientationAzimuth(TPSInstrumentSetup setup, double orientationAzimuth)
        {
            setup.OrientationAzimuth = orientationAzimuth;
        }

        internal static void SetEntityTechnicalPoint(SetupEntity setup, ITechnicalPoint technicalPoint)
        {
            setup.TechnicalPoint = technicalPoint;
        }

        /// <summary>
        /// The reflector height is optional in the XML; read this flag before passing
        /// GetReflectorHeight into SetReflectorHeight.
        /// </summary>
        internal static bool IsReflectorHeightSpecified(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.ReflectorHeightSpecified;
        }

        internal static double GetReflectorHeight(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.ReflectorHeight;
        }

        internal static void SetReflectorHeight(TPSTarget target, double reflectorHeight)
        {
            target.ReflectorHeight = reflectorHeight;
        }

        /// <summary>
        /// The prism constant has no Specified flag here, so it is always read as a plain double.
        /// </summary>
        internal static double GetPrismConstant(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.PrismConst;
        }

        internal static object GetDataSource(IGroupable groupable)
        {
            return groupable.DataSource;
        }

        internal static object GetReflector(TPSTarget target)
        {
            return target.Reflector;
        }

        /// <summary>
        /// The XML's horizontal circle reading is the source for the domain measurement's
        /// horizontal angle; check this flag before reading GetHzCircle.
        /// </summary>
        internal static bool IsHzCircleSpecified(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.HzCircleSpecified;
        }

        internal static double GetHzCircle(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.HzCircle;
        }

        internal static void SetHorizontalAngle(TPSMeasurement measurement, double horizontalAngle)
        {
            measurement.HorizontalAngle = horizontalAngle;
        }

        internal static bool IsVerticalAngleSpecified(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.VerticalAngleSpecified;
        }

        internal static double GetVerticalAngle(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.VerticalAngle;
        }

        internal static void SetVerticalAngle(TPSMeasurement measurement, double verticalAngle)
        {
            measurement.VerticalAngle = verticalAngle;
        }

        internal static bool IsSlopeDistanceSpecified(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.SlopeDistanceSpecified;
        }

        internal static double GetSlopeDistance(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.SlopeDistance;
        }

        internal static void SetSlopeDistance(TPSMeasurement measurement, double slopeDistance)
        {
            measurement.SlopeDistance = slopeDistance;
        }

        internal static bool IsHorizontalDistanceSpecified(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.HorizontalDistanceSpecified;
        }

        internal static void SetHorizontalDistance(TPSMeasurement measurement, double horizontalDistance)
        {
            measurement.HorizontalDistance = horizontalDistance;
        }

        /// <summary>
        /// The XML height difference has its own flag, and its value is written to the domain
        /// measurement through SetVerticalDistance, the differently named target property.
        /// </summary>
        internal static bool IsHeightDifferenceSpecified(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.HeightDifferenceSpecified;
        }

        internal static double GetHeightDifference(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.HeightDifference;
        }

        internal static void SetVerticalDistance(TPSMeasurement measurement, double verticalDistance)
        {
            measurement.VerticalDistance = verticalDistance;
        }

        internal static void SetFaceKind(TPSInstrumentMeasurement measurement, FaceKind faceKind)
        {
            measurement.FaceKind = faceKind;
        }

        /// <summary>
        /// The measurement has separate date and time flags, unlike the station, so either one may
        /// be present without the other.
        /// </summary>
        internal static bool IsMeasurementDateSpecified(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.DateSpecified;
        }

        internal static bool IsMeasurementTimeSpecified(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.TimeSpecified;
        }

        internal static DateTime GetMeasurementDate(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.Date;
        }

        internal static DateTime GetMeasurementTime(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.Time;
        }

        /// <summary>
        /// Sets the timestamp on the domain measurement entity, which is the target for values
        /// built from GetMeasurementDate and GetMeasurementTime.
        /// </summary>
        internal static void SetMeasurementDateTime(MeasurementEntity measurement, DateTime dateTime)
        {
            measurement.DateTime = dateTime;
        }

        internal static bool IsPpmCorrectionSpecified(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.PpmCorrectionSpecified;
        }

        internal static double GetPpmCorrection(AlrinorXmlJobTpsMeasurement measurement)
        {
            return measurement.PpmCorrection;
        }

        /// <summary>
        /// Links a measurement to the setup it was taken from through the ISetup interface.
        /// </summary>
        internal static void SetMeasurementSource(MeasurementEntity measurement, ISetup source)
        {
            measurement.Source = source;
        }

        /// <summary>
        /// Reads back from the domain measurement rather than the XML record, for checks such as
        /// IsNotANumber after values have been copied over.
        /// </summary>
        internal static double GetHorizontalDistance(TPSMeasurement measurement)
        {
            return measurement.HorizontalDistance;
        }

        /// <summary>
        /// NaN never equals itself, so double.NaN == double.NaN is false and only IsNaN detects it;
        /// an unset double distance can be tested this way.
        /// </summary>
        internal static bool IsNotANumber(double value)
        {
            return double.IsNaN(value);
        }

        internal static double GetVerticalDistance(TPSMeasurement measurement)
        {
            return measurement.VerticalDistance;
        }

        internal static double GetReflectorConstant(TPSReflector reflector)
        {
            return reflector.Constant;
        }

        /// <summary>
        /// The result comes entirely from MathPrecision.AlmostEqual, so comparisons made through
        /// here share that helper's rule instead of exact == on doubles.
        /// </summary>
        internal static bool AreAlmostEqual(double first, double second)
        {
            return MathPrecision.AlmostEqual(first, second);
        }

        internal static object GetOptions(DataContext context)
        {
            return context.Options;
        }

        /// <summary>
        /// Forwards to the extension helper in static form, so the returned target point, or null,
        /// is whatever that helper produces.
        /// </summary>
        internal static object GetTargetTechnicalPoint(IMeasurement measurement)
        {
            return MeasurementExtensions.TargetTechnicalPoint(measurement);
        }

        internal static object GetPosition(ITechnicalPoint point)
        {
            return point.Position;
        }

        internal static bool HasXY(ITechnicalPoint point)
        {
            return TechnicalPointExtensions.HasXY(point);
        }

        internal static object GetTargetPosition(IMeasurement measurement)
        {
            return MeasurementExtensions.TargetPosition(measurement);
        }

        /// <summary>
        /// Forwards to PositionExtensions.IsLocalGrid, which decides on its own whether the
        /// position's coordinates count as a local grid.
        /// </summary>
        internal static bool IsLocalGrid(IPosition position)
        {
            return PositionExtensions.IsLocalGrid(position);
        }

        /// <summary>
        /// Returns the extension's verdict on the measurement's target point unchanged.
        /// </summary>
        internal static bool VerifyTargetPoint(ITPSMeasurement measurement)
        {
            return TPSMeasurementExtensions.VerifyTargetPoint(measurement);
        }

        internal static object GetSetupTechnicalPoint(ISetup setup)
        {
            return setup.TechnicalPoint;
        }

        /// <summary>
        /// GetCurrentClassLogger names the logger after the class whose method calls it, here
        /// AlrinorXmlFileImport; LogManager caches loggers by name, so repeated calls return the
        /// same instance.
        /// </summary>
        internal static Logger CreateLogger()
        {
            return LogManager.GetCurrentClassLogger();
        }
#pragma warning restore SA1600 // Elements must be documented
    }
}
