/*
 * Static adapters for one report section: each takes its inputs as object, casts them to a model,
 * settings, GNSS, position, quality or formatter type, and returns one property, one
 * extension-method result, one localized resource string or one formatted value. Helpers that
 * return double, int, bool, DateTime, TimeSpan or enum values give typed results, so callers can
 * test or compute with them directly; the rest return object. Formatting flows from getters, such
 * as the unit and precision getters on IUnitSettings, into a FormatHelper method, and then through
 * Write or WriteLiteral into the template. A sub-template's model comes from WithParameters, goes
 * into Include, and Include's result goes to PerformRender. A wrong argument type fails at the
 * cast with InvalidCastException, and the only state here is the static instance reference behind
 * IsInstanceNull and GetInstance.
 */
namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using RazorEngine.Templating;
    using System.IO;
    using System.Web;
    using System.CodeDom.Compiler;
    
    #line 2 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using Microsoft.CSharp.RuntimeBinder;
    
    #line 45 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    
    #line 44 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Dom.Gnss;
    
    #line default
    #line hidden
    
    #line 46 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Dom.Persistence.Settings;
    
    #line default
    #line hidden
    
    #line 48 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Dom.Extended;
    
    #line default
    #line hidden
    
    #line 50 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Dom.Gnss;
    
    #line default
    #line hidden
    
    #line 49 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Dom.Windows;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Reporting.Templates;
    using Alrinor.Sprout.Reporting.Templates.Parameters;
    
    #line 43 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Dom.Extended;
    
    #line default
    #line hidden
    
    #line 39 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Geomatics;
    
    #line default
    #line hidden
    
    #line 37 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Math.Units;
    
    #line default
    #line hidden
    
    #line 29 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Reporting.Properties;
    
    #line default
    #line hidden
    
    #line 36 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Resources.SymbologyIcons;
    
    #line default
    #line hidden
    
    #line 38 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Transformations;
    
    #line default
    #line hidden
    
    #line 40 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Utility;
    
    #line default
    #line hidden
    
    #line 47 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Workspace.Project;
    
    #line default
    #line hidden
    
    #line 28 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Workspace.Properties;
    
    #line default
    #line hidden
    
    #line 35 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Math;
    
    #line default
    #line hidden
    
    #line 33 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Math.Directional;
    
    #line default
    #line hidden
    
    #line 30 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Reporting.Presenter.TechnicalPoints;
    
    #line default
    #line hidden
    
    #line 31 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Reporting.Presenter.TransformationGrids;
    
    #line default
    #line hidden
    
    #line 34 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Math.Units;
    
    #line default
    #line hidden
    
    #line 42 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    
    #line 41 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    
    #line 32 "../../LGO/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSProcessingMiscellaneousPoints.cshtml"
    using PrintCultureInfoManager = Alrinor.Sprout.Resources.PrintCultureInfoManager;
    
    #line default
    #line hidden
    using System.Reflection;
    using System.Collections;
    using Alrinor.Sprout.Reporting;
    
    /// <summary>
    /// Special report section part showing Miscellaneous Points from GNSS Processing
    /// </summary>
    public partial class ReportSectionGNSSProcessingMiscellaneousPoints : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden
        
        /// <summary>
        /// Shared by every instance and every thread because it is static; IsInstanceNull and
        /// GetInstance only read it, so a null here is reported by the first and handed back as is
        /// by the second.
        /// </summary>
        private static ReportSectionGNSSProcessingMiscellaneousPoints instance;
        public ReportSectionGNSSProcessingMiscellaneousPoints()
        {
        }

        /// <summary>
        /// Emits the text through RazorEngine's WriteLiteral, which skips the encoding that Write
        /// applies. The literal is cast to string, so a null string passes the cast while any
        /// non-string object throws InvalidCastException; the template must be a TemplateBase.
        /// </summary>
        private static void WriteLiteral(object template, object literal)
        {
            ((TemplateBase)template).WriteLiteral((string)literal);
        }

        /// <summary>
        /// Turns a RuntimeTypeHandle into its System.Type, the form the binder helpers below take
        /// for their type and context arguments.
        /// </summary>
        private static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Reads DynamicParameters from a TemplateModel. Because the model arrives as object, a
        /// null model ends in NullReferenceException and a model of another type in
        /// InvalidCastException; the same holds for every TemplateModel getter here.
        /// </summary>
        private static object GetDynamicParameters(object model)
        {
            return ((TemplateModel)model).DynamicParameters;
        }

        /// <summary>
        /// Builds a runtime-binder argument descriptor from flags and a name; the name is cast to
        /// string, so a non-string name throws InvalidCastException before the descriptor is made.
        /// </summary>
        private static object CreateArgumentInfo(CSharpArgumentInfoFlags flags, object name)
        {
            return CSharpArgumentInfo.Create(flags, (string)name);
        }

        /// <summary>
        /// Creates the dynamic-conversion binder that converts a dynamic value to type; context is
        /// the type whose accessibility the binder applies, and flags such as
        /// CSharpBinderFlags.ConvertExplicit select explicit rather than implicit conversion rules.
        /// </summary>
        private static object GetBinderConvert(CSharpBinderFlags flags, Type type, Type context)
        {
            return Microsoft.CSharp.RuntimeBinder.Binder.Convert(flags, type, context);
        }

        /// <summary>
        /// Returns the model's GNSSSettings boxed as object; the two format getters below cast it
        /// to GNSSSettings, so settings of any other type throw there, not here.
        /// </summary>
        private static object GetGNSSSettings(object model)
        {
            return ((TemplateModel)model).GNSSSettings;
        }

        /// <summary>
        /// Date-time format taken from the GNSS settings; CreateDefaultDateTimeFormat gives
        /// DateTimeFormat.Default without needing settings. AsDateTime casts whichever value it
        /// receives to DateTimeFormat.
        /// </summary>
        private static object GetDateTimeFormatAsDateTimeFormat(object settings)
        {
            return ((GNSSSettings)settings).DateTimeFormat;
        }

        /// <summary>
        /// Returns the shared DateTimeFormat.Default and needs no model or settings object.
        /// </summary>
        private static object CreateDefaultDateTimeFormat()
        {
            return DateTimeFormat.Default;
        }

        /// <summary>
        /// TimeSpan counterpart of GetDateTimeFormatAsDateTimeFormat; AsTimeSpan casts its format
        /// argument to TimeSpanFormat, so only such a value passes there.
        /// </summary>
        private static object GetTimeSpanFormatAsTimeSpanFormat(object settings)
        {
            return ((GNSSSettings)settings).TimeSpanFormat;
        }

        /// <summary>
        /// Returns TimeSpanFormat.Default and needs no settings object.
        /// </summary>
        private static object CreateDefaultTimeSpanFormat()
        {
            return TimeSpanFormat.Default;
        }

        /// <summary>
        /// Returns the model's OrdinateProvider; GetCoordinateOrderAsCoordinateOrder casts it to
        /// OrdinateProvider, so a provider of another type fails there.
        /// </summary>
        private static object GetOrdinateProvider(object model)
        {
            return ((TemplateModel)model).OrdinateProvider;
        }

        /// <summary>
        /// Returns CoordinateOrder as a typed value rather than object, so callers can compare or
        /// switch on it without unboxing.
        /// </summary>
        private static CoordinateOrder GetCoordinateOrderAsCoordinateOrder(object ordinateProvider)
        {
            return ((OrdinateProvider)ordinateProvider).CoordinateOrder;
        }

        /// <summary>
        /// Asks GNSSMeasurementExtensions.IsSPP about the measurement and passes its bool straight
        /// through; the argument must implement IGNSSMeasurement.
        /// </summary>
        private static bool GetIsSPP(object measurement)
        {
            return GNSSMeasurementExtensions.IsSPP((IGNSSMeasurement)measurement);
        }

        /// <summary>
        /// Source-side instrument setup found through MeasurementExtensions. The cast here is to
        /// IMeasurement, while GetIsSPP casts to IGNSSMeasurement, so an argument must implement
        /// whichever interface each helper names.
        /// </summary>
        private static object GetSourceGNSSInstrumentSetupAsIGNSSInstrumentSetup(object measurement)
        {
            return MeasurementExtensions.SourceGNSSInstrumentSetup((IMeasurement)measurement);
        }

        /// <summary>
        /// Target-side counterpart of GetSourceGNSSInstrumentSetupAsIGNSSInstrumentSetup, with the
        /// same IMeasurement cast.
        /// </summary>
        private static object GetTargetGNSSInstrumentSetupAsIGNSSInstrumentSetup(object measurement)
        {
            return MeasurementExtensions.TargetGNSSInstrumentSetup((IMeasurement)measurement);
        }

        /// <summary>
        /// Correction kind from the processing parameters. GetCorrectionKindAsDynamicObject returns
        /// the same AntennaCorrectionKind type from an antenna calibration, so the two results can
        /// be compared directly with ==.
        /// </summary>
        private static AntennaCorrectionKind GetAntennaCalibrationCorrectionKindAsDynamicObject(object parameters)
        {
            return ((IGNSSProcessingParameters)parameters).AntennaCalibrationCorrectionKind;
        }

        /// <summary>
        /// Agency from the processing parameters, returned as object. GetStringCompare casts both
        /// sides to string, so comparing this with GetAgency's value works only when both are
        /// strings or null.
        /// </summary>
        private static object GetAntennaCalibrationAgency(object parameters)
        {
            return ((IGNSSProcessingParameters)parameters).AntennaCalibrationAgency;
        }

        /// <summary>
        /// Reads Interval from a GNSS instrument setup; the value comes back boxed as object
        /// whatever its declared type.
        /// </summary>
        private static object GetInterval(object setup)
        {
            return ((IGNSSInstrumentSetup)setup).Interval;
        }

        /// <summary>
        /// A track's antenna information, the object that GetGNSSAntennaSerialNumber casts to
        /// IGNSSAntennaInfo.
        /// </summary>
        private static object GetAntennaInfo(object track)
        {
            return ((IGNSSTrack)track).AntennaInfo;
        }

        /// <summary>
        /// Same enum type as GetAntennaCalibrationCorrectionKindAsDynamicObject, but read from an
        /// IGNSSAntennaCalibration instead of processing parameters.
        /// </summary>
        private static AntennaCorrectionKind GetCorrectionKindAsDynamicObject(object calibration)
        {
            return ((IGNSSAntennaCalibration)calibration).CorrectionKind;
        }

        /// <summary>
        /// Calibration-side agency, the counterpart of GetAntennaCalibrationAgency for a string
        /// comparison.
        /// </summary>
        private static object GetAgency(object calibration)
        {
            return ((IGNSSAntennaCalibration)calibration).Agency;
        }

        /// <summary>
        /// Uses the static string.Equals, which is ordinal, case-sensitive and null-tolerant: two
        /// nulls give true, one null gives false, and "ABC" against "abc" gives false. Both
        /// arguments are cast to string first, so a non-string throws InvalidCastException before
        /// any comparison.
        /// </summary>
        private static bool GetStringCompare(object first, object second)
        {
            return string.Equals((string)first, (string)second);
        }

        /// <summary>
        /// Position of a setup via SetupExtensions.Position; the IPosition helpers below accept it
        /// when it implements IPosition.
        /// </summary>
        private static object GetPosition(object setup)
        {
            return SetupExtensions.Position((ISetup)setup);
        }

        /// <summary>
        /// Returns the extension's bool as is. GetIsWGS84Ellipsoidal asks the same question for the
        /// ellipsoidal form, and neither test alters the position.
        /// </summary>
        private static bool GetIsWGS84Cartesian(object position)
        {
            return PositionExtensions.IsWGS84Cartesian((IPosition)position);
        }

        /// <summary>
        /// Returns only the bool from PositionExtensions.ConvertWGS84CartesianToEllipsoidal, not a
        /// new position; whatever the extension does with the position, the caller sees only that
        /// flag.
        /// </summary>
        private static bool GetConvertWGS84CartesianToEllipsoidal(object position)
        {
            return PositionExtensions.ConvertWGS84CartesianToEllipsoidal((IPosition)position);
        }

        private static bool GetIsWGS84Ellipsoidal(object position)
        {
            return PositionExtensions.IsWGS84Ellipsoidal((IPosition)position);
        }

        /// <summary>
        /// Reverse direction of GetConvertWGS84CartesianToEllipsoidal, which likewise returns only
        /// the extension's bool.
        /// </summary>
        private static bool GetConvertWGS84EllipsoidalToCartesian(object position)
        {
            return PositionExtensions.ConvertWGS84EllipsoidalToCartesian((IPosition)position);
        }

        /// <summary>
        /// Writes through TemplateBase.Write, which applies the template's encoding to the value,
        /// unlike WriteLiteral.
        /// </summary>
        private static void Write(object template, object value)
        {
            ((TemplateBase)template).Write(value);
        }

        /// <summary>
        /// Start of occupation of a GNSS measurement, boxed as object; ToDateTime and the GPSTime
        /// add and subtract helpers cast such values back to GPSTime.
        /// </summary>
        private static object GetStartOfOccupation(object measurement)
        {
            return ((IGNSSMeasurement)measurement).StartOfOccupation;
        }

        /// <summary>
        /// Converts a GPSTime using the given DateTimeKind; time must be a GPSTime, so a null or
        /// any other object throws at or just after the cast.
        /// </summary>
        private static DateTime ToDateTime(object time, DateTimeKind kind)
        {
            return ((GPSTime)time).ToDateTime(kind);
        }

        /// <summary>
        /// Typed TimeSpan occupation time of a baseline, which can go directly into
        /// AddTimeSpanGetGPSTimeToGPSTime or AsTimeSpan.
        /// </summary>
        private static TimeSpan GetOccupationTime(object baseline)
        {
            return ((IGNSSBaseline)baseline).OccupationTime;
        }

        /// <summary>
        /// Applies GPSTime's own + operator with a TimeSpan, so the sum follows whatever that
        /// operator defines. The result is boxed again and can go back into ToDateTime or the
        /// subtraction helper.
        /// </summary>
        private static object AddTimeSpanGetGPSTimeToGPSTime(object time, TimeSpan span)
        {
            return (GPSTime)time + span;
        }

        /// <summary>
        /// Applies GPSTime's - operator with first as the left operand; swapping the arguments
        /// swaps the operands, so the resulting TimeSpan follows the order given.
        /// </summary>
        private static TimeSpan SubtractGPSTimeToGetTimeSpan(object first, object second)
        {
            return (GPSTime)first - (GPSTime)second;
        }

        /// <summary>
        /// This is DateTimeFormatter.Default, not DateTimeFormat.Default from
        /// CreateDefaultDateTimeFormat; AsDateTime casts its format to DateTimeFormat.
        /// </summary>
        private static object CreateDefaultDateTimeFormatter()
        {
            return DateTimeFormatter.Default;
        }

        /// <summary>
        /// Localized label text. The Reporting resources use the full namespace because
        /// Alrinor.Sprout.Workspace.Properties is imported too and also holds a Resources class, so
        /// a bare Resources would be ambiguous.
        /// </summary>
        private static object GetGnssProcessingReport_TimeSpanText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_TimeSpan;
        }

        /// <summary>
        /// Casts the helper to the FormatHelper nested in
        /// ExportTemplateBase&lt;ReportTemplateModel&gt; and the format to DateTimeFormat; the
        /// value is already a DateTime, such as the result of ToDateTime, so it needs no cast.
        /// </summary>
        private static object AsDateTime(object formatHelper, DateTime value, object format)
        {
            return ((ExportTemplateBase<ReportTemplateModel>.FormatHelper)formatHelper).AsDateTime(value, (DateTimeFormat)format);
        }

        private static object GetGnssProcessingReport_DurationText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Duration;
        }

        /// <summary>
        /// TimeSpan counterpart of AsDateTime. A TimeSpan from GetOccupationTime or
        /// SubtractGPSTimeToGetTimeSpan can be passed as is, and the format must be a
        /// TimeSpanFormat.
        /// </summary>
        private static object AsTimeSpan(object formatHelper, TimeSpan value, object format)
        {
            return ((ExportTemplateBase<ReportTemplateModel>.FormatHelper)formatHelper).AsTimeSpan(value, (TimeSpanFormat)format);
        }

        private static object GetGnssProcessingReport_AntennasText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Antennas;
        }

        private static object GetGnssProcessingReport_RoverText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Rover;
        }

        private static object GetGnssProcessingReport_ReceiverType_SerialNumberText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_ReceiverType_SerialNumber;
        }

        /// <summary>
        /// Instrument information of a track, the object that GetIGSName and GetSerialNumber cast
        /// to IGNSSInstrumentInfo.
        /// </summary>
        private static object GetInstrumentInfo(object track)
        {
            return ((IGNSSTrack)track).InstrumentInfo;
        }

        private static object GetIGSName(object instrumentInfo)
        {
            return ((IGNSSInstrumentInfo)instrumentInfo).IGSName;
        }

        /// <summary>
        /// Tests for null or empty: null and "" give true, while " " gives false because whitespace
        /// does not count as empty. A non-string argument throws InvalidCastException.
        /// </summary>
        private static bool GetIsNullOrEmpty(object value)
        {
            return string.IsNullOrEmpty((string)value);
        }

        /// <summary>
        /// Receiver serial number read through IGNSSInstrumentInfo. The antenna serial comes from
        /// GetGNSSAntennaSerialNumber through IGNSSAntennaInfo, so passing the wrong info object to
        /// either throws unless that object implements both interfaces.
        /// </summary>
        private static object GetSerialNumber(object instrumentInfo)
        {
            return ((IGNSSInstrumentInfo)instrumentInfo).SerialNumber;
        }

        private static object GetGnssProcessingReport_AntennaType_SerialNumberText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_AntennaType_SerialNumber;
        }

        private static object GetGNSSAntennaSerialNumber(object antennaInfo)
        {
            return ((IGNSSAntennaInfo)antennaInfo).SerialNumber;
        }

        private static object GetGnssProcessingReport_CarrierOffsetText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_CarrierOffset;
        }

        /// <summary>
        /// Carrier offset as a raw double; a NaN here can only be detected with GetDoubleNaN,
        /// because NaN == NaN is false.
        /// </summary>
        private static double GetAntennaCarrierOffset(object setup)
        {
            return ((IGNSSInstrumentSetup)setup).AntennaCarrierOffset;
        }

        /// <summary>
        /// Wraps double.IsNaN: double.NaN gives true, 0.0 gives false, and positive or negative
        /// infinity also gives false.
        /// </summary>
        private static bool GetDoubleNaN(double value)
        {
            return double.IsNaN(value);
        }

        /// <summary>
        /// Precision setting for distances, the int that AsDistance takes next to the unit from
        /// GetDistanceUnit.
        /// </summary>
        private static int GetDistanceUnitPrecision(object unitSettings)
        {
            return ((IUnitSettings)unitSettings).DistanceUnitPrecision;
        }

        /// <summary>
        /// Forwards value, unit, precision, showUnit and numberFormat in that order to
        /// FormatHelper.AsDistance; numberFormat is cast to MathNumberFormat, so another type
        /// throws InvalidCastException.
        /// </summary>
        private static object AsDistance(object formatHelper, double value, LinearUnit unit, int precision, bool showUnit, object numberFormat)
        {
            return ((ExportTemplateBase<ReportTemplateModel>.FormatHelper)formatHelper).AsDistance(value, unit, precision, showUnit, (MathNumberFormat)numberFormat);
        }

        private static LinearUnit GetDistanceUnit(object unitSettings)
        {
            return ((IUnitSettings)unitSettings).DistanceUnit;
        }

        private static object GetGnssProcessingReport_HeightReadingText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_HeightReading;
        }

        /// <summary>
        /// Antenna height reading as a double. TrueVerticalAntennaHeight takes its height as a
        /// separate argument, so this value is one that can be passed there.
        /// </summary>
        private static double GetAntennaHeight(object setup)
        {
            return ((IGNSSInstrumentSetup)setup).AntennaHeight;
        }

        private static object GetGnssProcessingReport_AntennaHeightText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_AntennaHeight;
        }

        /// <summary>
        /// Hands the height to GNSSInstrumentSetupExtensions.TrueVerticalAntennaHeight explicitly,
        /// next to the setup, so the caller decides which height value, for example
        /// GetAntennaHeight's result, is used.
        /// </summary>
        private static double TrueVerticalAntennaHeight(object setup, double height)
        {
            return GNSSInstrumentSetupExtensions.TrueVerticalAntennaHeight((IGNSSInstrumentSetup)setup, height);
        }

        /// <summary>
        /// Builds a sub-template's model with TemplateModel.WithParameters; the object it returns
        /// is the model that Include takes.
        /// </summary>
        private static object WithParameters(object model, object parameters)
        {
            return ((TemplateModel)model).WithParameters(parameters);
        }

        /// <summary>
        /// Includes the named template through RazorEngine's
        /// TemplateBase&lt;ReportTemplateModel&gt;.Include and returns the resulting TemplateWriter
        /// boxed as object; nothing reaches the output until PerformRender writes it.
        /// </summary>
        private static object Include(object template, object name, object model)
        {
            return ((TemplateBase<ReportTemplateModel>)template).Include((string)name, model);
        }

        /// <summary>
        /// Writes a TemplateWriter, such as Include's result, into this template's output; an
        /// argument of any other type throws at the cast.
        /// </summary>
        private static void PerformRender(object template, object writer)
        {
            ((TemplateBase)template).Write((TemplateWriter)writer);
        }

        private static object GetGnssProcessingReport_ReferenceCoordinatesWGS84Text()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_ReferenceCoordinatesWGS84;
        }

        private static object GetGnssProcessingReport_DateTimeText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_DateTime;
        }

        private static object GetTrackStartOfOccupation(object track)
        {
            return ((IGNSSTrack)track).StartOfOccupation;
        }

        private static object GetGnssProcessingReport_WGS84LatitudeText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_WGS84Latitude;
        }

        /// <summary>
        /// X of an IPosition. GetGnssPositionX reads X through IGNSSPosition instead, so each
        /// helper needs an object that implements its own interface.
        /// </summary>
        private static double GetPositionX(object position)
        {
            return ((IPosition)position).X;
        }

        /// <summary>
        /// Angular unit for latitude and longitude; together with GetLatLongUnitPrecision it
        /// supplies the unit and precision arguments of AsLatitudeCartesian, AsLongitudeCartesian
        /// and AsRawAngle.
        /// </summary>
        private static AngularUnit GetLatLongUnitAsAngularUnit(object unitSettings)
        {
            return ((IUnitSettings)unitSettings).LatLongUnit;
        }

        private static int GetLatLongUnitPrecision(object unitSettings)
        {
            return ((IUnitSettings)unitSettings).LatLongUnitPrecision;
        }

        /// <summary>
        /// Forwards to FormatHelper.AsLatitude with the arguments in the same order; showHemisphere
        /// travels with showUnit, and numberFormat must be a MathNumberFormat.
        /// </summary>
        private static object AsLatitudeCartesian(object formatHelper, double value, AngularUnit unit, int precision, bool showUnit, bool showHemisphere, object numberFormat)
        {
            return ((ExportTemplateBase<ReportTemplateModel>.FormatHelper)formatHelper).AsLatitude(value, unit, precision, showUnit, showHemisphere, (MathNumberFormat)numberFormat);
        }

        private static object GetGnssProcessingReport_WGS84CartesianXText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_WGS84CartesianX;
        }

        /// <summary>
        /// Technical point of a setup; GetPointRole returns its PointRole as a typed enum.
        /// </summary>
        private static object GetTechnicalPoint(object setup)
        {
            return ((ISetup)setup).TechnicalPoint;
        }

        private static PointRole GetPointRole(object technicalPoint)
        {
            return ((ITechnicalPoint)technicalPoint).PointRole;
        }

        private static object GetGnssProcessingReport_WGS84LongitudeText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_WGS84Longitude;
        }

        /// <summary>
        /// Longitude counterpart of AsLatitudeCartesian, forwarding to FormatHelper.AsLongitude
        /// with the same argument order and the same MathNumberFormat cast.
        /// </summary>
        private static object AsLongitudeCartesian(object formatHelper, double value, AngularUnit unit, int precision, bool showUnit, bool showHemisphere, object numberFormat)
        {
            return ((ExportTemplateBase<ReportTemplateModel>.FormatHelper)formatHelper).AsLongitude(value, unit, precision, showUnit, showHemisphere, (MathNumberFormat)numberFormat);
        }

        private static object GetGnssProcessingReport_WGS84CartesianYText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_WGS84CartesianY;
        }

        private static double GetPositionY(object position)
        {
            return ((IPosition)position).Y;
        }

        private static object GetGnssProcessingReport_WGS84EllipsoidalHeightText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_WGS84EllipsoidalHeight;
        }

        private static double GetPositionZ(object position)
        {
            return ((IPosition)position).Z;
        }

        private static object GetGnssProcessingReport_WGS84CartesianZText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_WGS84CartesianZ;
        }

        /// <summary>
        /// Returns the static CoordinateReferenceSystem.WGS84Cartesian value and needs no model.
        /// </summary>
        private static object GetCartesian()
        {
            return CoordinateReferenceSystem.WGS84Cartesian;
        }

        /// <summary>
        /// Same X, Y and Z reads as GetPositionX, GetPositionY and GetPositionZ, but through
        /// IGNSSPosition.
        /// </summary>
        private static double GetGnssPositionX(object position)
        {
            return ((IGNSSPosition)position).X;
        }

        private static double GetGnssPositionY(object position)
        {
            return ((IGNSSPosition)position).Y;
        }

        private static double GetGnssPositionZ(object position)
        {
            return ((IGNSSPosition)position).Z;
        }

        /// <summary>
        /// Quality of a GNSS measurement; GetPositionQuality reads Quality from an IPosition
        /// instead, and the GetStd helpers expect an IQuality.
        /// </summary>
        private static object GetMeasurementQuality(object measurement)
        {
            return ((IGNSSMeasurement)measurement).Quality;
        }

        private static object GetPositionQuality(object position)
        {
            return ((IPosition)position).Quality;
        }

        /// <summary>
        /// Despite the name, this calls GNSSMeasurementExtensions.CalculateLength on every use
        /// rather than reading a property.
        /// </summary>
        private static double GetSlopeDistance(object measurement)
        {
            return GNSSMeasurementExtensions.CalculateLength((IGNSSMeasurement)measurement);
        }

        /// <summary>
        /// DataSource of any IGroupable, boxed as object.
        /// </summary>
        private static object GetSource(object groupable)
        {
            return ((IGroupable)groupable).DataSource;
        }

        /// <summary>
        /// Returns the model's transformation set provider, with the same null and type rules as
        /// the other TemplateModel getters.
        /// </summary>
        private static object GetTransformationSetProvider(object model)
        {
            return ((TemplateModel)model).TransformationSetProvider;
        }

        /// <summary>
        /// Passes both angles to Angle.RelativeDifferenceWithSign in the order given; first and
        /// second are never swapped.
        /// </summary>
        private static double RelativeDifference(double first, double second)
        {
            return Alrinor.Sprout.Math.Units.Angle.RelativeDifferenceWithSign(first, second);
        }

        /// <summary>
        /// Point id taken from a setup through SetupExtensions.PointId; GetCreatePointId instead
        /// derives an id from a GNSS measurement through CreatePointId.
        /// </summary>
        private static object GetPointID(object setup)
        {
            return SetupExtensions.PointId((ISetup)setup);
        }

        private static object GetCreatePointId(object measurement)
        {
            return GNSSMeasurementExtensions.CreatePointId((IGNSSMeasurement)measurement);
        }

        private static object GetGnssProcessingReport_CoordinatesText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Coordinates;
        }

        /// <summary>
        /// Workspace label texts come from Alrinor.Sprout.Workspace.Properties.Resources, not from
        /// the Reporting resources behind the GnssProcessingReport_ getters, which is why the full
        /// namespace is written.
        /// </summary>
        private static object GetOrdinateProvider_WGS84_Latitude_ReadonlyLabelText()
        {
            return Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Latitude;
        }

        /// <summary>
        /// Easting, Northing and OrthometricHeight are read after a cast to ExtendedPosition, so an
        /// object that is not an ExtendedPosition throws InvalidCastException.
        /// </summary>
        private static double GetEasting(object position)
        {
            return ((ExtendedPosition)position).Easting;
        }

        private static double GetNorthing(object position)
        {
            return ((ExtendedPosition)position).Northing;
        }

        private static object GetOrdinateProvider_WGS84_Longitude_ReadonlyLabelText()
        {
            return Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Longitude;
        }

        private static object GetOrdinateProvider_Northing_ReadonlyLabelText()
        {
            return Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Northing;
        }

        private static object GetOrdinateProvider_Easting_ReadonlyLabelText()
        {
            return Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Easting;
        }

        private static object GetOrdinateProvider_WGS84_Ellipsoidal_Height_ReadonlyLabelText()
        {
            return Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Ellipsoidal_Height;
        }

        private static object GetOrdinateProvider_Orthometric_Height_ReadonlyLabelText()
        {
            return Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Orthometric_Height;
        }

        private static double GetOrthometricHeight(object position)
        {
            return ((ExtendedPosition)position).OrthometricHeight;
        }

        private static object GetOrdinateProvider_WGS84_Y_ReadonlyLabelText()
        {
            return Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Y;
        }

        private static object GetOrdinateProvider_WGS84_Z_ReadonlyLabelText()
        {
            return Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Z;
        }

        private static object GetGnssProcessingReport_DeltaLatitudeText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_DeltaLatitude;
        }

        private static object GetGnssProcessingReport_StandardDeviationText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_StandardDeviation;
        }

        /// <summary>
        /// Forwards to FormatHelper.AsRawAngle, which takes neither a hemisphere flag nor a number
        /// format, unlike AsLatitude and AsLongitude.
        /// </summary>
        private static object AsRawAngle(object formatHelper, double value, AngularUnit unit, int precision, bool showUnit)
        {
            return ((ExportTemplateBase<ReportTemplateModel>.FormatHelper)formatHelper).AsRawAngle(value, unit, precision, showUnit);
        }

        private static object GetGnssProcessingReport_DeltaLongitudeText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_DeltaLongitude;
        }

        private static object GetGnssProcessingReport_DeltaHeightText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_DeltaHeight;
        }

        private static object GetGnssProcessingReport_DeltaXText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_DeltaX;
        }

        /// <summary>
        /// Vector component DX of the measurement as a typed double, which can go straight into
        /// AsDistance.
        /// </summary>
        private static double GetDeltaXForVector(object measurement)
        {
            return ((IGNSSMeasurement)measurement).DX;
        }

        private static object GetGnssProcessingReport_DeltaYText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_DeltaY;
        }

        private static object GetGnssProcessingReport_DeltaZText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_DeltaZ;
        }

        private static object GetGnssProcessingReport_SlopeDistanceText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_SlopeDistance;
        }

        private static object GetGnssProcessingReport_Quality_M0Text()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_M0;
        }

        /// <summary>
        /// Reads MeanError of an IQuality as a raw double.
        /// </summary>
        private static double GetStdM0(object quality)
        {
            return ((IQuality)quality).MeanError;
        }

        /// <summary>
        /// Reads Q11 from an IQuality; the Q12, Q13, Q22, Q23 and Q33 getters follow the same
        /// pattern, each returning a raw double.
        /// </summary>
        private static double GetStdQ11(object quality)
        {
            return ((IQuality)quality).Q11;
        }

        /// <summary>
        /// Forwards to FormatHelper.AsNumber with only a precision and no unit, which fits unitless
        /// values such as the Q entries.
        /// </summary>
        private static object AsNumber(object formatHelper, double value, int precision)
        {
            return ((ExportTemplateBase<ReportTemplateModel>.FormatHelper)formatHelper).AsNumber(value, precision);
        }

        private static object GetGnssProcessingReport_Quality_Q12Text()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_Q12;
        }

        private static double GetStdQ12(object quality)
        {
            return ((IQuality)quality).Q12;
        }

        private static object GetGnssProcessingReport_Quality_3DText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_3D;
        }

        private static object GetGnssProcessingReport_Quality_Q22Text()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_Q22;
        }

        private static double GetStdQ22(object quality)
        {
            return ((IQuality)quality).Q22;
        }

        private static object GetGnssProcessingReport_Quality_Q13Text()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_Q13;
        }

        private static double GetStdQ13(object quality)
        {
            return ((IQuality)quality).Q13;
        }

        private static object GetGnssProcessingReport_Quality_Q23Text()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_Q23;
        }

        private static double GetStdQ23(object quality)
        {
            return ((IQuality)quality).Q23;
        }

        private static object GetGnssProcessingReport_Quality_Q33Text()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_Quality_Q33;
        }

        private static double GetStdQ33(object quality)
        {
            return ((IQuality)quality).Q33;
        }

        /// <summary>
        /// Advances a non-generic IEnumerator; generic enumerators pass too because
        /// IEnumerator&lt;T&gt; inherits IEnumerator. It returns false once the last element is
        /// passed, and a loop stops there.
        /// </summary>
        private static bool MoveNext(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Releases the object through IDisposable; generic enumerators implement it, so an
        /// enumeration can end by passing its enumerator here. A null or non-disposable argument
        /// throws.
        /// </summary>
        private static void Dispose(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// The cast to object makes == a reference comparison, so no operator overload can change
        /// the result.
        /// </summary>
        internal static bool IsInstanceNull()
        {
            return (object)instance == null;
        }

        /// <summary>
        /// Returns the static reference as is, which may be null; IsInstanceNull tells the caller
        /// in advance.
        /// </summary>
        internal static ReportSectionGNSSProcessingMiscellaneousPoints GetInstance()
        {
            return instance;
        }
    }
}
