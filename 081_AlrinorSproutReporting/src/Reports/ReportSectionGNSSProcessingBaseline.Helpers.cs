#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports {
    using System;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Extended.GNSS;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Workspace.Project;
    using RazorEngine.Templating;
    using WorkspaceResources = Alrinor.Sprout.Workspace.Properties.Resources;

    public partial class ReportSectionGNSSProcessingBaseline : ReportTemplateBase<ReportTemplateModel>
    {
        /// <summary>
        /// Static slot for one section object, shared by all callers. HasNoInstance and GetInstance
        /// read it, and it stays null until assigned, because the constructor does not set it.
        /// </summary>
        internal static ReportSectionGNSSProcessingBaseline instance;

        /// <summary>
        /// Adds no setup beyond the base class constructor. It leaves the static instance field
        /// untouched, so constructing a section does not make GetInstance return it.
        /// </summary>
        public ReportSectionGNSSProcessingBaseline()
        {
        }

        /// <summary>
        /// WriteLiteral emits the text unchanged into the template output. WriteTo below instead
        /// passes the value through the template's Write and its encoding, so literal markup
        /// belongs here.
        /// </summary>
        internal static void WriteLiteralTo(TemplateBase template, string literal)
        {
            template.WriteLiteral(literal);
        }

        /// <summary>
        /// Many getters return object, so the static type of the property is lost. A caller that
        /// needs typed access, such as GetDateTimeFormat taking GNSSSettings, must cast the result
        /// first.
        /// </summary>
        internal static object GetDynamicParameters(TemplateModel model)
        {
            return model.DynamicParameters;
        }

        /// <summary>
        /// Source and target setups come from IMeasurement extension calls. The results lead into
        /// GetInterval, then GetTrack, and then GetAntennaInfo or GetInstrumentInfo for antenna and
        /// instrument details.
        /// </summary>
        internal static object GetSourceGNSSInstrumentSetup(IMeasurement measurement)
        {
            return measurement.SourceGNSSInstrumentSetup();
        }

        internal static object GetTargetGNSSInstrumentSetup(IMeasurement measurement)
        {
            return measurement.TargetGNSSInstrumentSetup();
        }

        internal static object GetGNSSSettings(TemplateModel model)
        {
            return model.GNSSSettings;
        }

        /// <summary>
        /// GetDefaultDateTimeFormat below supplies a value of the same kind for when no GNSS
        /// settings are at hand. GetTimeSpanFormat and GetDefaultTimeSpanFormat form the same pair
        /// for time spans.
        /// </summary>
        internal static object GetDateTimeFormat(GNSSSettings settings)
        {
            return settings.DateTimeFormat;
        }

        internal static object GetDefaultDateTimeFormat()
        {
            return DateTimeFormat.Default;
        }

        internal static object GetTimeSpanFormat(GNSSSettings settings)
        {
            return settings.TimeSpanFormat;
        }

        internal static object GetDefaultTimeSpanFormat()
        {
            return TimeSpanFormat.Default;
        }

        internal static object GetOrdinateProvider(TemplateModel model)
        {
            return model.OrdinateProvider;
        }

        /// <summary>
        /// Returns the enum unboxed, unlike most getters here, so it can be compared directly
        /// without a cast.
        /// </summary>
        internal static CoordinateOrder GetCoordinateOrder(OrdinateProvider ordinateProvider)
        {
            return ordinateProvider.CoordinateOrder;
        }

        internal static object GetTransformationSetProvider(TemplateModel model)
        {
            return model.TransformationSetProvider;
        }

        internal static object GetContent(TemplateModel model)
        {
            return model.Content;
        }

        internal static object GetAntennaCalibrationAgency(IGNSSProcessingParameters parameters)
        {
            return parameters.AntennaCalibrationAgency;
        }

        /// <summary>
        /// Both predicates forward to extension methods and return their bool unchanged. This lets
        /// a caller branch on whether a position carries XYZ values or whether a measurement is a
        /// baseline.
        /// </summary>
        internal static bool PositionHasXYZ(IGNSSPosition position)
        {
            return position.HasXYZ();
        }

        internal static bool MeasurementIsBaseline(IGNSSMeasurement measurement)
        {
            return measurement.IsBaseline();
        }

        internal static object GetInterval(IGNSSInstrumentSetup setup)
        {
            return setup.Interval;
        }

        internal static object GetTrack(IGNSSInterval interval)
        {
            return interval.Track;
        }

        internal static object GetAntennaInfo(IGNSSTrack track)
        {
            return track.AntennaInfo;
        }

        internal static AntennaCorrectionKind GetCorrectionKind(IGNSSAntennaCalibration calibration)
        {
            return calibration.CorrectionKind;
        }

        internal static object GetAgency(IGNSSAntennaCalibration calibration)
        {
            return calibration.Agency;
        }

        /// <summary>
        /// string.Equals on two strings compares ordinally and case-sensitively. It returns true
        /// when both are null and false when only one is; for example "IGS" and "igs" are not
        /// equal.
        /// </summary>
        internal static bool AreEqual(string first, string second)
        {
            return string.Equals(first, second);
        }

        internal static object GetPosition(ISetup setup)
        {
            return setup.Position();
        }

        internal static bool PositionIsWGS84Cartesian(IPosition position)
        {
            return position.IsWGS84Cartesian();
        }

        /// <summary>
        /// The conversion helpers return the callee's bool directly. The Is checks beside them let
        /// a caller test which WGS84 form a position holds before choosing the conversion
        /// direction.
        /// </summary>
        internal static bool PositionConvertWGS84CartesianToEllipsoidal(IPosition position)
        {
            return position.ConvertWGS84CartesianToEllipsoidal();
        }

        internal static bool PositionIsWGS84Ellipsoidal(IPosition position)
        {
            return position.IsWGS84Ellipsoidal();
        }

        internal static bool PositionConvertWGS84EllipsoidalToCartesian(IPosition position)
        {
            return position.ConvertWGS84EllipsoidalToCartesian();
        }

        /// <summary>
        /// Returns the flags enum unboxed, so a caller can compare it against GNSSBaselineFlags
        /// values without casting from object.
        /// </summary>
        internal static GNSSBaselineFlags GetBaselineFlags(IGNSSMeasurement measurement)
        {
            return measurement.BaselineFlags;
        }

        internal static object GetExtendedPosition(ExtendedGNSSPosition position)
        {
            return position.ExtendedPosition;
        }

        internal static object GetWGS84CartesianPosition(ExtendedPosition position)
        {
            return position.WGS84CartesianPosition;
        }

        internal static object GetWGS84EllipsoidalPosition(ExtendedPosition position)
        {
            return position.WGS84EllipsoidalPosition;
        }

        /// <summary>
        /// The ExtendedQuality for these getters is reached through GetExtendedPosition and then
        /// GetExtendedQuality. Both of those return object, so each result must be cast before the
        /// next call.
        /// </summary>
        internal static double GetStandardDeviationX(ExtendedQuality quality)
        {
            return quality.StandardDeviationXWGS84CartesianPosition;
        }

        internal static object GetExtendedQuality(ExtendedPosition position)
        {
            return position.Quality;
        }

        internal static double GetStandardDeviationY(ExtendedQuality quality)
        {
            return quality.StandardDeviationYWGS84CartesianPosition;
        }

        internal static double GetQuality1D(ExtendedQuality quality)
        {
            return quality.Quality1DWGS84CartesianPosition;
        }

        internal static double GetQuality3D(ExtendedQuality quality)
        {
            return quality.Quality3DWGS84CartesianPosition;
        }

        /// <summary>
        /// The X and Y deviation getters and the 1D and 3D quality getters read WGS84 cartesian
        /// members. This one reads the member tied to the WGS84 ellipsoidal position.
        /// </summary>
        internal static double GetStandardDeviationZ(ExtendedQuality quality)
        {
            return quality.StandardDeviationZWGS84EllipsoidalPosition;
        }

        internal static double CalculateMeasurementLength(IGNSSMeasurement measurement)
        {
            return measurement.CalculateLength();
        }

        /// <summary>
        /// The three delta getters return plain doubles read from the extended GNSS position. They
        /// can be tested with IsNaN before being formatted.
        /// </summary>
        internal static double GetWGS84DeltaLatitude(ExtendedGNSSPosition position)
        {
            return position.WGS84DeltaLatitude;
        }

        internal static double GetWGS84DeltaLongitude(ExtendedGNSSPosition position)
        {
            return position.WGS84DeltaLongitude;
        }

        internal static double GetWGS84DeltaEllipsoidalHeight(ExtendedGNSSPosition position)
        {
            return position.WGS84DeltaEllipsoidalHeight;
        }

        internal static object GetStartOfOccupation(IGNSSMeasurement measurement)
        {
            return measurement.StartOfOccupation;
        }

        /// <summary>
        /// The DateTimeKind is passed straight through to GPSTime.ToDateTime, and this method adds
        /// no conversion of its own.
        /// </summary>
        internal static DateTime ConvertToDateTime(GPSTime time, DateTimeKind kind)
        {
            return time.ToDateTime(kind);
        }

        /// <summary>
        /// Returns a TimeSpan, which pairs with FormatTimeSpan and with the format from
        /// GetTimeSpanFormat or GetDefaultTimeSpanFormat.
        /// </summary>
        internal static TimeSpan GetOccupationTime(IGNSSBaseline baseline)
        {
            return baseline.OccupationTime;
        }

        internal static object GetDefaultDateTimeFormatter()
        {
            return DateTimeFormatter.Default;
        }

        /// <summary>
        /// The caption getters like this one read the reporting project's Resources. The ordinate
        /// label getters further down read WorkspaceResources, through the alias declared in the
        /// usings.
        /// </summary>
        internal static object GetResultsBaselineText()
        {
            return Resources.GnssProcessingReport_Results_Baseline;
        }

        /// <summary>
        /// Write goes through the template's normal value output. Strings from resources or
        /// formatters are therefore encoded by the template rather than emitted raw, as they would
        /// be with WriteLiteralTo.
        /// </summary>
        internal static void WriteTo(TemplateBase template, object value)
        {
            template.Write(value);
        }

        internal static object GetSourcePointId(IMeasurement measurement)
        {
            return measurement.SourcePointId();
        }

        internal static object GetAcquisitionText()
        {
            return Resources.GnssProcessingReport_Acquisition;
        }

        internal static object GetStartTimeText()
        {
            return Resources.GnssProcessingReport_StartTime;
        }

        internal static object GetEndTimeText()
        {
            return Resources.GnssProcessingReport_EndTime;
        }

        /// <summary>
        /// The Format wrappers are private and take a FormatHelper from ExportTemplateBase of
        /// ReportTemplateModel. Each one passes its arguments to the matching As method in the same
        /// order and returns that method's object result.
        /// </summary>
        private static object FormatDateTime(ExportTemplateBase<ReportTemplateModel>.FormatHelper helper, DateTime value, DateTimeFormat format)
        {
            return helper.AsDateTime(value, format);
        }

        private static object FormatTimeSpan(ExportTemplateBase<ReportTemplateModel>.FormatHelper helper, TimeSpan value, TimeSpanFormat format)
        {
            return helper.AsTimeSpan(value, format);
        }

        internal static object GetTargetPointId(IMeasurement measurement)
        {
            return measurement.TargetPointId();
        }

        internal static object GetInstrumentInfo(IGNSSTrack track)
        {
            return track.InstrumentInfo;
        }

        /// <summary>
        /// Returns true for both null and the empty string. For example, an IGS name of null and
        /// one of "" both give true, and " " gives false.
        /// </summary>
        internal static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        internal static object GetIGSName(IGNSSInstrumentInfo instrumentInfo)
        {
            return instrumentInfo.IGSName;
        }

        internal static object GetSerialNumber(IGNSSInstrumentInfo instrumentInfo)
        {
            return instrumentInfo.SerialNumber;
        }

        internal static object GetAntennaTypeSerialNumberText()
        {
            return Resources.GnssProcessingReport_AntennaType_SerialNumber;
        }

        /// <summary>
        /// The antenna name comes from GetDisplayIGSName, an extension call. The instrument name
        /// above reads the IGSName property directly instead.
        /// </summary>
        internal static object GetDisplayIGSName(IGNSSAntennaInfo antennaInfo)
        {
            return antennaInfo.GetDisplayIGSName();
        }

        internal static object GetAntennaSerialNumber(IGNSSAntennaInfo antennaInfo)
        {
            return antennaInfo.SerialNumber;
        }

        internal static object GetCarrierOffsetText()
        {
            return Resources.GnssProcessingReport_CarrierOffset;
        }

        /// <summary>
        /// Carrier offset and antenna height are plain doubles. Checking them with IsNaN keeps a
        /// NaN from reaching FormatDistance.
        /// </summary>
        internal static double GetAntennaCarrierOffset(IGNSSInstrumentSetup setup)
        {
            return setup.AntennaCarrierOffset;
        }

        internal static int GetDistanceUnitPrecision(IUnitSettings settings)
        {
            return settings.DistanceUnitPrecision;
        }

        /// <summary>
        /// NaN compares unequal to everything, itself included, so value == double.NaN is always
        /// false. That makes this method the way to test for NaN.
        /// </summary>
        internal static bool IsNaN(double value)
        {
            return double.IsNaN(value);
        }

        internal static LinearUnit GetDistanceUnit(IUnitSettings settings)
        {
            return settings.DistanceUnit;
        }

        /// <summary>
        /// Unit and precision are separate arguments, which GetDistanceUnit and
        /// GetDistanceUnitPrecision supply from an IUnitSettings. fixedPrecision and numberFormat
        /// are passed on unchanged.
        /// </summary>
        private static object FormatDistance(ExportTemplateBase<ReportTemplateModel>.FormatHelper helper, double value, LinearUnit unit, int precision, bool fixedPrecision, MathNumberFormat numberFormat)
        {
            return helper.AsDistance(value, unit, precision, fixedPrecision, numberFormat);
        }

        internal static object GetHeightReadingText()
        {
            return Resources.GnssProcessingReport_HeightReading;
        }

        internal static double GetAntennaHeight(IGNSSInstrumentSetup setup)
        {
            return setup.AntennaHeight;
        }

        internal static object GetAntennaHeightText()
        {
            return Resources.GnssProcessingReport_AntennaHeight;
        }

        /// <summary>
        /// The height to correct is an argument rather than a value read from the setup. A caller
        /// passes it in, for example the value of GetAntennaHeight for the same setup.
        /// </summary>
        internal static double GetTrueVerticalAntennaHeight(IGNSSInstrumentSetup setup, double antennaHeight)
        {
            return setup.TrueVerticalAntennaHeight(antennaHeight);
        }

        /// <summary>
        /// The parameterized model is built first and then handed to IncludeTemplate. The object
        /// that Include returns must be cast to TemplateWriter before WriteTemplateWriter can write
        /// it into this template's output.
        /// </summary>
        internal static object CreateModelWithParameters(TemplateModel model, object parameters)
        {
            return model.WithParameters(parameters);
        }

        /// <summary>
        /// Include is RazorEngine's call for rendering another named template with the given model.
        /// The name must match a template that the engine can resolve.
        /// </summary>
        internal static object IncludeTemplate(TemplateBase<ReportTemplateModel> template, string name, object model)
        {
            return template.Include(name, model);
        }

        internal static void WriteTemplateWriter(TemplateBase template, TemplateWriter writer)
        {
            template.Write(writer);
        }

        internal static object GetCoordinatesText()
        {
            return Resources.GnssProcessingReport_Coordinates;
        }

        internal static object GetReferenceText()
        {
            return Resources.GnssProcessingReport_Reference;
        }

        internal static object GetRoverText()
        {
            return Resources.GnssProcessingReport_Rover;
        }

        /// <summary>
        /// Finding a point's role takes two steps: take the setup's TechnicalPoint, cast it to
        /// ITechnicalPoint, and pass it to GetPointRole. The enum that results can be compared
        /// directly or passed to FormatEnum.
        /// </summary>
        internal static object GetTechnicalPoint(ISetup setup)
        {
            return setup.TechnicalPoint;
        }

        internal static PointRole GetPointRole(ITechnicalPoint technicalPoint)
        {
            return technicalPoint.PointRole;
        }

        /// <summary>
        /// The value parameter is typed object, so enums such as PointRole arrive boxed before
        /// being handed to AsEnum.
        /// </summary>
        private static object FormatEnum(ExportTemplateBase<ReportTemplateModel>.FormatHelper helper, object value)
        {
            return helper.AsEnum(value);
        }

        internal static object GetWGS84LatitudeLabel()
        {
            return WorkspaceResources.OrdinateProvider_WGS84_Latitude;
        }

        internal static double GetX(IPosition position)
        {
            return position.X;
        }

        internal static AngularUnit GetLatLongUnit(IUnitSettings settings)
        {
            return settings.LatLongUnit;
        }

        internal static int GetLatLongUnitPrecision(IUnitSettings settings)
        {
            return settings.LatLongUnitPrecision;
        }

        /// <summary>
        /// The latitude and longitude wrappers add a withSuffix flag over FormatRawAngle. They take
        /// an angular unit and a precision, which GetLatLongUnit and GetLatLongUnitPrecision
        /// supply.
        /// </summary>
        private static object FormatLatitude(ExportTemplateBase<ReportTemplateModel>.FormatHelper helper, double value, AngularUnit unit, int precision, bool fixedPrecision, bool withSuffix, MathNumberFormat numberFormat)
        {
            return helper.AsLatitude(value, unit, precision, fixedPrecision, withSuffix, numberFormat);
        }

        internal static object GetEastingLabel()
        {
            return WorkspaceResources.OrdinateProvider_Easting;
        }

        internal static object GetNorthingLabel()
        {
            return WorkspaceResources.OrdinateProvider_Northing;
        }

        /// <summary>
        /// Easting, northing and orthometric height are read from ExtendedPosition, not IPosition.
        /// They therefore need the extended position obtained through GetExtendedPosition and a
        /// cast.
        /// </summary>
        internal static double GetEasting(ExtendedPosition position)
        {
            return position.Easting;
        }

        internal static double GetNorthing(ExtendedPosition position)
        {
            return position.Northing;
        }

        internal static object GetWGS84LongitudeLabel()
        {
            return WorkspaceResources.OrdinateProvider_WGS84_Longitude;
        }

        internal static double GetY(IPosition position)
        {
            return position.Y;
        }

        private static object FormatLongitude(ExportTemplateBase<ReportTemplateModel>.FormatHelper helper, double value, AngularUnit unit, int precision, bool fixedPrecision, bool withSuffix, MathNumberFormat numberFormat)
        {
            return helper.AsLongitude(value, unit, precision, fixedPrecision, withSuffix, numberFormat);
        }

        internal static object GetWGS84EllipsoidalHeightLabel()
        {
            return WorkspaceResources.OrdinateProvider_WGS84_Ellipsoidal_Height;
        }

        internal static double GetZ(IPosition position)
        {
            return position.Z;
        }

        internal static object GetOrthometricHeightLabel()
        {
            return WorkspaceResources.OrdinateProvider_Orthometric_Height;
        }

        internal static double GetOrthometricHeight(ExtendedPosition position)
        {
            return position.OrthometricHeight;
        }

        internal static object GetWGS84XLabel()
        {
            return WorkspaceResources.OrdinateProvider_WGS84_X;
        }

        internal static object GetWGS84YLabel()
        {
            return WorkspaceResources.OrdinateProvider_WGS84_Y;
        }

        internal static object GetWGS84ZLabel()
        {
            return WorkspaceResources.OrdinateProvider_WGS84_Z;
        }

        internal static object GetBaselineVectorAndQualityText()
        {
            return Resources.GnssProcessingReport_BaselineVectorAndQuality;
        }

        internal static object GetDeltaLatitudeText()
        {
            return Resources.GnssProcessingReport_DeltaLatitude;
        }

        /// <summary>
        /// Unlike FormatLatitude and FormatLongitude, this wrapper has no withSuffix flag. Unit,
        /// precision and fixedPrecision go straight to AsRawAngle.
        /// </summary>
        private static object FormatRawAngle(ExportTemplateBase<ReportTemplateModel>.FormatHelper helper, double value, AngularUnit unit, int precision, bool fixedPrecision)
        {
            return helper.AsRawAngle(value, unit, precision, fixedPrecision);
        }

        internal static object GetStandardDeviationText()
        {
            return Resources.GnssProcessingReport_StandardDeviation;
        }

        internal static object GetDeltaLongitudeText()
        {
            return Resources.GnssProcessingReport_DeltaLongitude;
        }

        internal static object GetDeltaHeightText()
        {
            return Resources.GnssProcessingReport_DeltaHeight;
        }

        internal static object GetDeltaXText()
        {
            return Resources.GnssProcessingReport_DeltaX;
        }

        /// <summary>
        /// DX, DY and DZ come straight from the measurement as doubles. The slope distance comes
        /// from CalculateMeasurementLength instead.
        /// </summary>
        internal static double GetDX(IGNSSMeasurement measurement)
        {
            return measurement.DX;
        }

        internal static object GetDeltaYText()
        {
            return Resources.GnssProcessingReport_DeltaY;
        }

        internal static double GetDY(IGNSSMeasurement measurement)
        {
            return measurement.DY;
        }

        internal static double GetDZ(IGNSSMeasurement measurement)
        {
            return measurement.DZ;
        }

        internal static object GetSlopeDistanceText()
        {
            return Resources.GnssProcessingReport_SlopeDistance;
        }

        /// <summary>
        /// This Quality belongs to IPosition and is separate from ExtendedQuality. GetQuality
        /// returns object, so the result must be cast to IQuality before reading MeanError or the Q
        /// values.
        /// </summary>
        internal static object GetQuality(IPosition position)
        {
            return position.Quality;
        }

        internal static double GetMeanError(IQuality quality)
        {
            return quality.MeanError;
        }

        internal static object GetQuality1DText()
        {
            return Resources.GnssProcessingReport_Quality_1D;
        }

        internal static object GetQualityQ11Text()
        {
            return Resources.GnssProcessingReport_Quality_Q11;
        }

        /// <summary>
        /// Six Q members are read in this file: Q11, Q12, Q13, Q22, Q23 and Q33. Each is returned
        /// as a plain double.
        /// </summary>
        internal static double GetQ11(IQuality quality)
        {
            return quality.Q11;
        }

        /// <summary>
        /// decimalPlaces is passed straight to AsNumber. This is the only wrapper without a unit
        /// argument, which makes it the one for unitless values such as the Q terms.
        /// </summary>
        private static object FormatNumber(ExportTemplateBase<ReportTemplateModel>.FormatHelper helper, double value, int decimalPlaces)
        {
            return helper.AsNumber(value, decimalPlaces);
        }

        internal static double GetQ12(IQuality quality)
        {
            return quality.Q12;
        }

        internal static object GetQuality3DText()
        {
            return Resources.GnssProcessingReport_Quality_3D;
        }

        internal static object GetQualityQ22Text()
        {
            return Resources.GnssProcessingReport_Quality_Q22;
        }

        internal static double GetQ22(IQuality quality)
        {
            return quality.Q22;
        }

        internal static object GetQualityQ13Text()
        {
            return Resources.GnssProcessingReport_Quality_Q13;
        }

        internal static double GetQ13(IQuality quality)
        {
            return quality.Q13;
        }

        internal static object GetQualityQ23Text()
        {
            return Resources.GnssProcessingReport_Quality_Q23;
        }

        internal static double GetQ23(IQuality quality)
        {
            return quality.Q23;
        }

        internal static object GetQualityQ33Text()
        {
            return Resources.GnssProcessingReport_Quality_Q33;
        }

        internal static double GetQ33(IQuality quality)
        {
            return quality.Q33;
        }

        /// <summary>
        /// Returns true while the static field is null. Calling it before GetInstance avoids
        /// handing a null section to a caller.
        /// </summary>
        internal static bool HasNoInstance()
        {
            return instance == null;
        }

        /// <summary>
        /// Returns the shared field as is, with no creation on demand, so it gives null until
        /// something stores a section there.
        /// </summary>
        internal static ReportSectionGNSSProcessingBaseline GetInstance()
        {
            return instance;
        }
    }
}
#pragma warning restore 1591
