/*
 * Supports a Razor report section for traverse adjustment. The partial class derives from
 * ReportTemplateBase<ReportTemplateModel>, and apart from the constructor all its members are
 * static helpers. Each helper takes untyped object arguments, casts them to a domain type, and
 * returns a single property, resource string, calculated value or formatted text. Data moves in
 * chains where one helper's output is the next helper's input: GetProjectSettings feeds
 * GetUnitSettings, which feeds the unit and precision getters, which feed the FormatHelper calls.
 * The write helpers send the final text to the template output. No helper keeps state between
 * calls, and the #line directives tie the using lines to ReportSectionTraverseAdjustment.cshtml.
 */
#pragma warning disable 1591
namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Dynamic;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Data.Template;
    
    #line 3 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
     using System;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
     using System.Collections.Generic;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
     using Alrinor.Sprout.Data.Template;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
     using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
     using Alrinor.Sprout.Dom.Adjustment.Extensions;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
     using Alrinor.Sprout.Dom.Extended.Tps;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
     using Alrinor.Sprout.Dom.Tps.Applications;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
     using Alrinor.Sprout.Math;
    
    #line default
    #line hidden
    
    #line default
    #line hidden
    
    #line 12 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
     using Alrinor.Sprout.Math.Units;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
     using Alrinor.Sprout.Reporting.Properties;
    
    #line default
    #line hidden
    
    #line 14 "..\..\Reports\Traverse\Report"
      
    
    #line default
    #line hidden
    
    #line 15 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
     using Alrinor.Sprout.Workspace;
    
    #line default
    #line hidden
    
    #line 16 "..\..\Reports\Traverse\ReportSectionTraverseAdjustment.cshtml"
     using Alrinor.Sprout.Workspace.Project;
    
    #line default
    #line hidden
    
    #line hidden
    public partial class ReportSectionTraverseAdjustment : ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>
    {
#line hidden
        /// <summary>
        /// Construction does only the single call below. No instance state is set up here because
        /// every helper in the class is static and reads only its arguments.
        /// </summary>
        public ReportSectionTraverseAdjustment()
        {
            FtKNLUtUJcul7KTTo4Q();
        }
        #region Runtime Helpers
        /// <summary>
        /// Resolves an integer id to an untyped object through
        /// l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV. Nothing is cast here, so a non-string
        /// result only fails later, with InvalidCastException, when WriteLiteralTo, FormatString or
        /// IncludeTemplate casts it to string.
        /// </summary>
        internal static object ResolveString(int id)
        {
            return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
        }
        /// <summary>
        /// Writes text to the current template output without HTML encoding, which is how
        /// RazorEngine's WriteLiteral works. The template must derive from TemplateBase, and the
        /// literal must be a string or null; any other type throws InvalidCastException at the
        /// cast.
        /// </summary>
        internal static void WriteLiteralTo(object template, object literal)
        {
            ((RazorEngine.Templating.TemplateBase)template).WriteLiteral((string)literal);
        }
        /// <summary>
        /// Turns an integer token into a RuntimeTypeHandle. GetTypeFromHandle can convert that
        /// handle into the System.Type that CreateConvertBinder expects for its type and context
        /// parameters.
        /// </summary>
        internal static System.RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return blXsMDclFwAXe3lZdo.CfGIXtTdcZLAtxDM4Z.XI3em4COTjjTJ(token);
        }
        /// <summary>
        /// Type.GetTypeFromHandle returns null for a default, empty handle instead of throwing. A
        /// null result would then reach CreateConvertBinder as its type or context.
        /// </summary>
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }
        /// <summary>
        /// Creates a C# runtime binder for a dynamic conversion to type and returns it as object.
        /// The context type decides which members are accessible during binding. Flags such as
        /// ConvertExplicit make the binder behave like an explicit cast instead of an implicit one.
        /// </summary>
        internal static object CreateConvertBinder(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags flags, System.Type type, System.Type context)
        {
            return Microsoft.CSharp.RuntimeBinder.Binder.Convert(flags, type, context);
        }
        /// <summary>
        /// Describes one argument of a dynamic operation. The name is cast to string, so null
        /// passes through, which is how an unnamed argument is described, but any non-string object
        /// throws InvalidCastException.
        /// </summary>
        internal static object CreateArgumentInfo(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags flags, object name)
        {
            return Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(flags, (string)name);
        }
        /// <summary>
        /// Like every model getter in this class, it casts to TemplateModel. A null model throws
        /// NullReferenceException when the property is read, and an object that is not a
        /// TemplateModel throws InvalidCastException.
        /// </summary>
        internal static object GetDynamicParameters(object model)
        {
            return ((Alrinor.Sprout.Data.Template.TemplateModel)model).DynamicParameters;
        }
        internal static object GetContent(object model)
        {
            return ((Alrinor.Sprout.Data.Template.TemplateModel)model).Content;
        }
        /// <summary>
        /// The returned provider is cast again, to the concrete Workspace.Project.OrdinateProvider,
        /// by the header getters and by GetFirstValue, GetSecondValue and GetThirdValue. An object
        /// of any other type from this property therefore fails in those helpers, not here.
        /// </summary>
        internal static object GetOrdinateProvider(object model)
        {
            return ((Alrinor.Sprout.Data.Template.TemplateModel)model).OrdinateProvider;
        }
        internal static object GetTransformationSetProvider(object model)
        {
            return ((Alrinor.Sprout.Data.Template.TemplateModel)model).TransformationSetProvider;
        }
        /// <summary>
        /// Casts to the concrete TPSTraverseApplication, whereas IsScaleFactorCorrectionUsed and
        /// the TraverseHelper wrappers accept the ITPSTraverseApplication interface. An object that
        /// only implements the interface passes those helpers but throws here. The returned
        /// parameter is the input that every ITPSTraverseParameter getter below expects.
        /// </summary>
        internal static object GetTraverseParameter(object application)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)application).Parameter;
        }
        /// <summary>
        /// Returns the adjustment method as its enum type. If it is later passed to FormatEnum,
        /// which takes object, the value is boxed at that call.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseAdjustmentMethod GetAdjustmentMethod(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)parameter).AdjustmentMethod;
        }
        /// <summary>
        /// Calls the extension method on TPSTraverseApplicationExtensions in static form. The
        /// application must implement ITPSTraverseApplication and the adjustment result must
        /// implement IAdjustmentResult, or the casts throw InvalidCastException.
        /// </summary>
        internal static bool IsScaleFactorCorrectionUsed(object application, object adjustmentResult)
        {
            return Alrinor.Sprout.Dom.TPSTraverseApplicationExtensions.IsScaleFactorCorrectionUsed((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)application, (Alrinor.Sprout.Dom.Adjustment.IAdjustmentResult)adjustmentResult);
        }
        /// <summary>
        /// First link of the unit chain. The ProjectSettings returned here is what GetUnitSettings
        /// accepts.
        /// </summary>
        internal static object GetProjectSettings(object model)
        {
            return ((Alrinor.Sprout.Data.Template.TemplateModel)model).ProjectSettings;
        }
        /// <summary>
        /// Needs the concrete ProjectSettings type. The IUnitSettings it returns is what all the
        /// angular and distance unit and precision getters read.
        /// </summary>
        internal static object GetUnitSettings(object projectSettings)
        {
            return ((Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings)projectSettings).UnitSettings;
        }
        /// <summary>
        /// Uses the same extension class as IsScaleFactorCorrectionUsed but needs one more input,
        /// an IAdjustmentKernelResult, in addition to the application and the adjustment result.
        /// </summary>
        internal static double GetAppliedScaleFactor(object application, object adjustmentResult, object kernelResult)
        {
            return Alrinor.Sprout.Dom.TPSTraverseApplicationExtensions.GetAppliedScaleFactor((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)application, (Alrinor.Sprout.Dom.Adjustment.IAdjustmentResult)adjustmentResult, (Alrinor.Sprout.Dom.Adjustment.IAdjustmentKernelResult)kernelResult);
        }
        /// <summary>
        /// Unlike WriteLiteralTo, RazorEngine's Write sends the value through the template's
        /// encoding. Formatted text containing characters such as &lt; or &amp; is therefore
        /// escaped unless it is already an encoded string. An included template is written through
        /// WriteTemplateWriter instead.
        /// </summary>
        internal static void WriteValue(object template, object value)
        {
            ((RazorEngine.Templating.TemplateBase)template).Write(value);
        }
        /// <summary>
        /// Like the other text getters, it returns one named string resource from the reporting
        /// Resources class as object. This lets the result go straight into WriteValue, or be used
        /// as the format string for FormatString.
        /// </summary>
        internal static object GetAngularMisclosureText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_AngularMisclosure;
        }
        /// <summary>
        /// Also casts to the concrete TPSTraverseApplication. The result feeds the
        /// ITPSTraverseResult getters, including misclosures, errors, accuracies,
        /// MaxHeightCorrection and Transformation.
        /// </summary>
        internal static object GetTraverseResult(object application)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)application).Result;
        }
        /// <summary>
        /// Reads one of three tolerance switches on the parameter; the others are
        /// UseHeightToleranceChecks and UseStationReview. Each is a plain bool, so this helper
        /// never needs a null check.
        /// </summary>
        internal static bool GetUsePositionToleranceChecks(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)parameter).UsePositionToleranceChecks;
        }
        /// <summary>
        /// Reads the angular misclosure as a double. Like every double getter here, it does no NaN
        /// or range checking, so IsNaN is the helper available to test the value.
        /// </summary>
        internal static double GetAngularMisclosure(object result)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseResult)result).AngularMisclosure;
        }
        /// <summary>
        /// A dedicated NaN test is needed because NaN compares unequal to everything, including
        /// itself. For example, value == double.NaN is false even when value is NaN, while
        /// IsNaN(0.0 / 0.0) is true.
        /// </summary>
        internal static bool IsNaN(double value)
        {
            return double.IsNaN(value);
        }
        internal static double GetMaxAngleError(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)parameter).MaxAngleError;
        }
        /// <summary>
        /// Math.Abs(-0.0125) returns 0.0125, but Abs(NaN) still returns NaN. A missing value is
        /// therefore not turned into a number by this helper and still has to be caught with IsNaN.
        /// </summary>
        internal static double Abs(double value)
        {
            return System.Math.Abs(value);
        }
        /// <summary>
        /// The angular unit and the precision from the next helper both come from the same
        /// IUnitSettings. FormatAngle takes them as separate arguments.
        /// </summary>
        internal static Alrinor.Sprout.Math.Units.AngularUnit GetAngularUnit(object unitSettings)
        {
            return ((Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings)unitSettings).AngularUnit;
        }
        internal static int GetAngularUnitPrecision(object unitSettings)
        {
            return ((Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings)unitSettings).AngularUnitPrecision;
        }
        internal static object GetMaxAngularErrorText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_MaxAngularError;
        }
        /// <summary>
        /// The TpsSettings object returned here feeds GetErrorPerDistanceValue and
        /// GetMaxHeightErrorPerTraverseStation. Both of those cast to the concrete TPSSettings
        /// class, not to an interface.
        /// </summary>
        internal static object GetTpsSettings(object model)
        {
            return ((Alrinor.Sprout.Data.Template.TemplateModel)model).TpsSettings;
        }
        /// <summary>
        /// The cast is to exactly List&lt;ITPSTraverseSetup&gt;. Because generic classes are not
        /// covariant, passing a List&lt;TPSTraverseSetup&gt; throws InvalidCastException; that list
        /// type belongs with GetTraverseSetupCount.
        /// </summary>
        internal static int GetTraverseSetupInterfaceCount(object setups)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup>)setups).Count;
        }
        /// <summary>
        /// Math.Sqrt(16) returns 4. A negative input returns NaN rather than throwing, and the
        /// square root of positive infinity is infinity.
        /// </summary>
        internal static double Sqrt(double value)
        {
            return System.Math.Sqrt(value);
        }
        /// <summary>
        /// Passes value, unit, precision and includeUnit unchanged to FormatHelper.AsAngle. The
        /// helper argument must be the nested FormatHelper of
        /// ExportTemplateBase&lt;ReportTemplateModel&gt;, the same type that every other Format
        /// helper here requires.
        /// </summary>
        internal static object FormatAngle(object formatHelper, double value, Alrinor.Sprout.Math.Units.AngularUnit unit, int precision, bool includeUnit)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.FormatHelper)formatHelper).AsAngle(value, unit, precision, includeUnit);
        }
        internal static bool GetUseStationReview(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)parameter).UseStationReview;
        }
        /// <summary>
        /// The east error is read here, the north error by GetNorthError and the height error by
        /// GetHeightError. All three come from the same ITPSTraverseResult.
        /// </summary>
        internal static double GetEastError(object result)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseResult)result).EastError;
        }
        /// <summary>
        /// The distance unit and GetDistanceUnitPrecision together supply the unit and precision
        /// arguments for FormatDistance.
        /// </summary>
        internal static Alrinor.Sprout.Math.Units.LinearUnit GetDistanceUnit(object unitSettings)
        {
            return ((Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings)unitSettings).DistanceUnit;
        }
        internal static int GetDistanceUnitPrecision(object unitSettings)
        {
            return ((Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings)unitSettings).DistanceUnitPrecision;
        }
        /// <summary>
        /// Besides the unit and precision, this needs a number format, which is cast to
        /// MathNumberFormat. Any other object passed as numberFormat throws InvalidCastException
        /// before AsDistance runs.
        /// </summary>
        internal static object FormatDistance(object formatHelper, double value, Alrinor.Sprout.Math.Units.LinearUnit unit, int precision, bool includeUnit, object numberFormat)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.FormatHelper)formatHelper).AsDistance(value, unit, precision, includeUnit, (Alrinor.Sprout.Math.MathNumberFormat)numberFormat);
        }
        internal static object GetMisclosureInLatitudeText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_MisclosureInLatitude;
        }
        internal static double GetNorthError(object result)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseResult)result).NorthError;
        }
        internal static object GetMiscloseInHeightText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_MiscloseInHeight;
        }
        internal static double GetHeightError(object result)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseResult)result).HeightError;
        }
        /// <summary>
        /// This setting is read from the parameter, while the measured height error comes from the
        /// result through GetHeightError. A report line needs both objects to show the two values
        /// side by side.
        /// </summary>
        internal static double GetHeightResidual(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)parameter).HeightResidual;
        }
        internal static object GetAccuracy1DText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_1DAccuracy;
        }
        internal static bool GetUseHeightToleranceChecks(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)parameter).UseHeightToleranceChecks;
        }
        /// <summary>
        /// The achieved 1D accuracy comes from the result, and the required minimum comes from the
        /// parameter through GetMinAccuracy1D. GetAccuracy2D and GetMinAccuracy2D follow the same
        /// split.
        /// </summary>
        internal static double GetAccuracy1D(object result)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseResult)result).Accuracy1D;
        }
        internal static double GetMinAccuracy1D(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)parameter).MinAccuracy1D;
        }
        internal static object GetAccuracy2DText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_2DAccuracy;
        }
        internal static double GetAccuracy2D(object result)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseResult)result).Accuracy2D;
        }
        internal static double GetMinAccuracy2D(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)parameter).MinAccuracy2D;
        }
        /// <summary>
        /// The angle balance method is returned as an enum and is typically given to FormatEnum.
        /// GetHeightBalanceMethod provides the matching value for heights.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod GetAngleBalanceMethod(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)parameter).AngleBalanceMethod;
        }
        /// <summary>
        /// Takes the value as object, so any enum, for example a TPSTraverseBalanceMethod, is boxed
        /// on the way in before FormatHelper.AsEnum turns it into text.
        /// </summary>
        internal static object FormatEnum(object formatHelper, object value)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.FormatHelper)formatHelper).AsEnum(value);
        }
        /// <summary>
        /// Delegates the calculation to the nested TraverseHelper using the ITPSTraverseApplication
        /// view of the application. CalculateEndAzimuth mirrors this for the closing direction.
        /// </summary>
        internal static double CalculateStartAzimuth(object traverseHelper, object application)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.TraverseHelper)traverseHelper).CalculateStartAzimuth((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)application);
        }
        internal static object GetEndAzimuthText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_EndAzimuth;
        }
        internal static double CalculateEndAzimuth(object traverseHelper, object application)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.TraverseHelper)traverseHelper).CalculateEndAzimuth((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)application);
        }
        internal static object GetBeforeAdjustmentText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_BeforeAdjustment;
        }
        internal static object GetAfterAngleAdjustmentText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_AfterAngleAdjustment;
        }
        internal static object GetStationText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Station;
        }
        internal static object GetHorizontalAngleText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_HorizontalAngle;
        }
        /// <summary>
        /// Returns the angle abbreviation from the nested AbbreviationHelper.
        /// GetDistanceAbbreviation reads ForDistance from the same helper type.
        /// </summary>
        internal static object GetAngleAbbreviation(object abbreviationHelper)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.AbbreviationHelper)abbreviationHelper).ForAngle;
        }
        internal static object GetAzimuthText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Azimuth;
        }
        internal static object GetAdjustmentPerAngleText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_AdjustmentPerAngle;
        }
        internal static object GetReducedAzimuthText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_ReducedAzimuth;
        }
        /// <summary>
        /// Needs the concrete TPSTraverseSetup class, as GetSetupResult does. GetSetupPointId, by
        /// contrast, accepts any ITPSTraverseSetup. The InstrumentSetup returned here is what
        /// GetSetupTechnicalPoint reads.
        /// </summary>
        internal static object GetInstrumentSetup(object setup)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseSetup)setup).InstrumentSetup;
        }
        /// <summary>
        /// Calls the PointId extension method on TPSTraverseSetupExtensions in static form, so it
        /// works with any ITPSTraverseSetup implementation.
        /// </summary>
        internal static object GetSetupPointId(object setup)
        {
            return Alrinor.Sprout.Dom.TPSTraverseSetupExtensions.PointId((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)setup);
        }
        /// <summary>
        /// Returns the TraverseHelper's UnknownTraverseSetup as an untyped object, with no cast
        /// applied to the result.
        /// </summary>
        internal static object GetUnknownTraverseSetup(object traverseHelper)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.TraverseHelper)traverseHelper).UnknownTraverseSetup;
        }
        /// <summary>
        /// The preliminary horizontal angle of a setup comes from TraverseHelper, while the
        /// matching correction comes from the setup's result through GetPreliminaryAngleCorrection.
        /// </summary>
        internal static double CalculatePreliminarySetupHzAngle(object traverseHelper, object setup)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.TraverseHelper)traverseHelper).CalculatePreliminarySetupHzAngle((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)setup);
        }
        internal static object GetSetupResult(object setup)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseSetup)setup).Result;
        }
        internal static double GetPreliminaryAngleCorrection(object setupResult)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetupResult)setupResult).PreliminaryAngleCorrection;
        }
        /// <summary>
        /// Unlike FormatAngle, this takes no unit or precision. AsRawAngle receives only the value
        /// and the includeUnit flag.
        /// </summary>
        internal static object FormatRawAngle(object formatHelper, double value, bool includeUnit)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.FormatHelper)formatHelper).AsRawAngle(value, includeUnit);
        }
        /// <summary>
        /// RazorEngine's Include resolves another template by name and returns a TemplateWriter,
        /// without writing anything yet. The output appears only when that writer is passed to
        /// WriteTemplateWriter. The template must be a TemplateBase&lt;ReportTemplateModel&gt; for
        /// the cast to succeed.
        /// </summary>
        internal static object IncludeTemplate(object template, object templateName)
        {
            return ((RazorEngine.Templating.TemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>)template).Include((string)templateName);
        }
        /// <summary>
        /// Uses the TemplateWriter overload of Write, which runs the included template's writer
        /// against this template's output.
        /// </summary>
        internal static void WriteTemplateWriter(object template, object writer)
        {
            ((RazorEngine.Templating.TemplateBase)template).Write((RazorEngine.Templating.TemplateWriter)writer);
        }
        internal static object GetTraverseLengthMisclosureText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_TraverseLengthMisclosure;
        }
        internal static object GetTraverseLinearMisclosureText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_TraverseLinearMisclosure;
        }
        internal static object GetTotalLengthText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_TotalLength;
        }
        /// <summary>
        /// Casts to ExtendedTPSTraverseApplication, a type narrower than the one
        /// GetTraverseParameter uses. GetEndPointId requires the same type.
        /// </summary>
        internal static object GetStartPointId(object application)
        {
            return ((Alrinor.Sprout.Dom.Extended.Tps.ExtendedTPSTraverseApplication)application).StartPointId;
        }
        internal static object GetEndPointId(object application)
        {
            return ((Alrinor.Sprout.Dom.Extended.Tps.ExtendedTPSTraverseApplication)application).EndPointId;
        }
        /// <summary>
        /// string.Format fills {0} and {1}. For example, "{0} - {1}" with "A" and "B" gives "A -
        /// B". A null format throws ArgumentNullException, and a placeholder such as {2} throws
        /// FormatException because only two arguments exist.
        /// </summary>
        internal static object FormatString(object format, object firstArgument, object secondArgument)
        {
            return string.Format((string)format, firstArgument, secondArgument);
        }
        /// <summary>
        /// The total distance is read from the concrete TPSTraverseApplication.
        /// </summary>
        internal static double GetTotalDistance(object application)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)application).TotalDistance;
        }
        internal static object GetLengthOfErrorText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_LengthOfError;
        }
        internal static object GetLinearMisclosureText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_LinearMisclosure;
        }
        /// <summary>
        /// This per-distance limit comes from the project's TPSSettings, not from the traverse
        /// parameter, which supplies MaxDistanceError separately.
        /// </summary>
        internal static double GetErrorPerDistanceValue(object tpsSettings)
        {
            return ((Alrinor.Sprout.Dom.Persistence.Settings.TPSSettings)tpsSettings).ErrorPerDistanceValue;
        }
        internal static double GetLengthOfError(object result)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseResult)result).LengthOfError;
        }
        internal static object GetMaxLengthErrorText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_MaxLengthError;
        }
        internal static double GetMaxDistanceError(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)parameter).MaxDistanceError;
        }
        /// <summary>
        /// Formats an accuracy value through FormatHelper.AsAccuracy. No unit or precision is
        /// passed, unlike FormatDistance.
        /// </summary>
        internal static object FormatAccuracy(object formatHelper, double value)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.FormatHelper)formatHelper).AsAccuracy(value);
        }
        internal static object GetCorrectionsText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Corrections;
        }
        internal static object GetHorizontalDistanceShortText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_HorizontalDistanceShort;
        }
        internal static object GetDistanceAbbreviation(object abbreviationHelper)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.AbbreviationHelper)abbreviationHelper).ForDistance;
        }
        internal static object GetDepartureText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Departure;
        }
        internal static object GetLatitudeText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Latitude;
        }
        /// <summary>
        /// The column headers come from the same OrdinateProvider whose GetFirstValue,
        /// GetSecondValue and GetThirdValue read the matching ordinate of a point.
        /// </summary>
        internal static object GetFirstHeader(object ordinateProvider)
        {
            return ((Alrinor.Sprout.Workspace.Project.OrdinateProvider)ordinateProvider).FirstHeader;
        }
        internal static object GetSecondHeader(object ordinateProvider)
        {
            return ((Alrinor.Sprout.Workspace.Project.OrdinateProvider)ordinateProvider).SecondHeader;
        }
        internal static object GetAdjustedAzimuthText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_AdjustedAzimuth;
        }
        /// <summary>
        /// This and the following TraverseHelper wrappers take the application first and then the
        /// setup. Each returns one calculated double for that setup within that application.
        /// </summary>
        internal static double CalculateReducedSetupAzimuth(object traverseHelper, object application, object setup)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.TraverseHelper)traverseHelper).CalculateReducedSetupAzimuth((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)application, (Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)setup);
        }
        internal static double GetSetupDeparture(object traverseHelper, object application, object setup)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.TraverseHelper)traverseHelper).GetSetupDeparture((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)application, (Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)setup);
        }
        internal static double GetSetupLatitudeAsString(object traverseHelper, object application, object setup)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.TraverseHelper)traverseHelper).GetSetupLatitudeAsString((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)application, (Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)setup);
        }
        internal static double GetSetupDeltaDeparture(object traverseHelper, object application, object setup)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.TraverseHelper)traverseHelper).GetSetupDeltaDeparture((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)application, (Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)setup);
        }
        internal static double GetSetupDeltaLatitude(object traverseHelper, object application, object setup)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.TraverseHelper)traverseHelper).GetSetupDeltaLatitude((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)application, (Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)setup);
        }
        /// <summary>
        /// Returns the adjusted point from the setup result. It is typed as object here and cast to
        /// ITechnicalPoint only when an OrdinateProvider getter reads it.
        /// </summary>
        internal static object GetAdjustedPoint(object setupResult)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetupResult)setupResult).AdjustedPoint;
        }
        /// <summary>
        /// The point must implement ITechnicalPoint, or the cast throws InvalidCastException before
        /// the provider is called.
        /// </summary>
        internal static double GetSecondValue(object ordinateProvider, object point)
        {
            return ((Alrinor.Sprout.Workspace.Project.OrdinateProvider)ordinateProvider).GetSecondValue((Alrinor.Sprout.Dom.ITechnicalPoint)point);
        }
        internal static object GetTraverseHeightMisclosureText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_TraverseHeightMisclosure;
        }
        internal static object GetHeightMisclosureText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_HeightMisclosure;
        }
        internal static object GetMaxHeightErrorText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_MaxHeightError;
        }
        internal static object GetBalancingMethodText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_BalancingMethod;
        }
        internal static object GetCommonPointsText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_CommonPoints;
        }
        internal static object GetOriginalSurveyGridText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_OriginalSurveyGrid;
        }
        internal static object GetNewSurveyGridText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_NewSurveyGrid;
        }
        internal static object GetThirdHeader(object ordinateProvider)
        {
            return ((Alrinor.Sprout.Workspace.Project.OrdinateProvider)ordinateProvider).ThirdHeader;
        }
        /// <summary>
        /// The cast is to exactly List&lt;IControlPointPair&gt;, so a list declared with any other
        /// element type throws InvalidCastException.
        /// </summary>
        internal static int GetControlPointPairCount(object pairs)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair>)pairs).Count;
        }
        /// <summary>
        /// Each pair supplies a source point here and a destination point through
        /// GetDestinationPoint; both are read as IControlPoint.
        /// </summary>
        internal static object GetSourcePoint(object pair)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair)pair).SourcePoint;
        }
        internal static object GetControlPointId(object controlPoint)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPoint)controlPoint).PointId;
        }
        /// <summary>
        /// The setters that follow copy IControlPoint data onto the concrete AbstractPoint and
        /// TechnicalPoint classes. This covers the id, abstract point, date and time, role and
        /// position. A TechnicalPoint filled this way can then be read by the OrdinateProvider
        /// getters, which take ITechnicalPoint.
        /// </summary>
        internal static void SetAbstractPointId(object abstractPoint, object pointId)
        {
            ((Alrinor.Sprout.Dom.AbstractPoint)abstractPoint).PointId = (string)pointId;
        }
        /// <summary>
        /// Needs the concrete TechnicalPoint class, so an object that only implements
        /// ITechnicalPoint cannot be filled through these setters.
        /// </summary>
        internal static void SetAbstractPoint(object technicalPoint, object abstractPoint)
        {
            ((Alrinor.Sprout.Dom.TechnicalPoint)technicalPoint).AbstractPoint = (Alrinor.Sprout.Dom.IAbstractPoint)abstractPoint;
        }
        internal static System.DateTime GetControlPointDateTime(object controlPoint)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPoint)controlPoint).DateTime;
        }
        internal static void SetTechnicalPointDateTime(object technicalPoint, System.DateTime dateTime)
        {
            ((Alrinor.Sprout.Dom.TechnicalPoint)technicalPoint).DateTime = dateTime;
        }
        internal static Alrinor.Sprout.Dom.PointRole GetControlPointRole(object controlPoint)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPoint)controlPoint).PointRole;
        }
        internal static void SetTechnicalPointRole(object technicalPoint, Alrinor.Sprout.Dom.PointRole pointRole)
        {
            ((Alrinor.Sprout.Dom.TechnicalPoint)technicalPoint).PointRole = pointRole;
        }
        internal static object GetControlPointPosition(object controlPoint)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPoint)controlPoint).Position;
        }
        /// <summary>
        /// The position is cast to IPosition before it is assigned. Any other object throws
        /// InvalidCastException, and the point is left as it was.
        /// </summary>
        internal static void SetTechnicalPointPosition(object technicalPoint, object position)
        {
            ((Alrinor.Sprout.Dom.TechnicalPoint)technicalPoint).Position = (Alrinor.Sprout.Dom.IPosition)position;
        }
        internal static object GetDestinationPoint(object pair)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair)pair).DestinationPoint;
        }
        internal static double GetFirstValue(object ordinateProvider, object point)
        {
            return ((Alrinor.Sprout.Workspace.Project.OrdinateProvider)ordinateProvider).GetFirstValue((Alrinor.Sprout.Dom.ITechnicalPoint)point);
        }
        internal static double GetThirdValue(object ordinateProvider, object point)
        {
            return ((Alrinor.Sprout.Workspace.Project.OrdinateProvider)ordinateProvider).GetThirdValue((Alrinor.Sprout.Dom.ITechnicalPoint)point);
        }
        internal static object GetShiftEastingText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_ShiftEasting;
        }
        /// <summary>
        /// The transformation is returned untyped and cast to IHelmert2D by GetShift, GetScale and
        /// GetRotation. A transformation of any other kind throws InvalidCastException there.
        /// </summary>
        internal static object GetTransformation(object result)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseResult)result).Transformation;
        }
        /// <summary>
        /// Returns the shift as a Vector2D, with the scale and rotation read through their own
        /// getters.
        /// </summary>
        internal static Alrinor.Sprout.Math.Vector2D GetShift(object helmert)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)helmert).Shift;
        }
        internal static object GetRotationText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Rotation;
        }
        internal static object GetComputedScaleText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_ComputedScale;
        }
        internal static double GetScale(object helmert)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)helmert).Scale;
        }
        internal static object FormatScaleFactor(object formatHelper, double value)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.FormatHelper)formatHelper).AsScaleFactor(value);
        }
        internal static object GetParamUText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_ParamU;
        }
        /// <summary>
        /// Math.Sin and Math.Cos work in radians. For example, Sin(Math.PI / 2) is 1 and Cos(0) is
        /// 1, so a rotation stored in other units must be converted before it is passed here.
        /// </summary>
        internal static double Sin(double value)
        {
            return System.Math.Sin(value);
        }
        internal static object FormatCalculatedNumber(object formatHelper, double value)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.FormatHelper)formatHelper).AsCalculatedNumber(value);
        }
        internal static object GetParamVText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_ParamV;
        }
        internal static double GetRotation(object helmert)
        {
            return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)helmert).Rotation;
        }
        internal static double Cos(double value)
        {
            return System.Math.Cos(value);
        }
        internal static object GetTransformation2DText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_2DTransformation;
        }
        internal static object GetDeltaText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Delta;
        }
        /// <summary>
        /// Returns the preliminary position of a setup, before adjustment. GetAdjustedPoint
        /// provides the adjusted counterpart.
        /// </summary>
        internal static object GetPreliminaryPosition(object setupResult)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetupResult)setupResult).PreliminaryPosition;
        }
        /// <summary>
        /// The three origin-delta wrappers, First, Second and Third, each return one ordinate
        /// difference from TraverseHelper for the given application and setup.
        /// </summary>
        internal static double CalculateHelmert2DOriginDeltaOrdinateFirst(object traverseHelper, object application, object setup)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.TraverseHelper)traverseHelper).CalculateHelmert2DOriginDeltaOrdinateFirst((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)application, (Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)setup);
        }
        internal static double CalculateHelmert2DOriginDeltaOrdinateSecond(object traverseHelper, object application, object setup)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.TraverseHelper)traverseHelper).CalculateHelmert2DOriginDeltaOrdinateSecond((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)application, (Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)setup);
        }
        /// <summary>
        /// The cast is to exactly List&lt;TPSTraverseSetup&gt;. A List&lt;ITPSTraverseSetup&gt;
        /// belongs with GetTraverseSetupInterfaceCount instead.
        /// </summary>
        internal static int GetTraverseSetupCount(object setups)
        {
            return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseSetup>)setups).Count;
        }
        internal static object GetHeightErrorText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_HeightError;
        }
        internal static double GetMaxHeightError(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)parameter).MaxHeightError;
        }
        internal static double GetMaxHeightCorrection(object result)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseResult)result).MaxHeightCorrection;
        }
        /// <summary>
        /// This per-station height limit is read from the concrete TPSSettings, while
        /// MaxHeightError is read from the traverse parameter.
        /// </summary>
        internal static double GetMaxHeightErrorPerTraverseStation(object tpsSettings)
        {
            return ((Alrinor.Sprout.Dom.Persistence.Settings.TPSSettings)tpsSettings).MaxHeightErrorPerTraverseStation;
        }
        internal static Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod GetHeightBalanceMethod(object parameter)
        {
            return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)parameter).HeightBalanceMethod;
        }
        internal static object GetHeightAfterAdjustmentText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_HeightAfterAdjustment;
        }
        internal static object GetCorrectionText()
        {
            return Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Correction;
        }
        /// <summary>
        /// Casts to ITPSInstrumentSetup. The value comes from GetInstrumentSetup, which itself
        /// requires a concrete TPSTraverseSetup.
        /// </summary>
        internal static object GetSetupTechnicalPoint(object instrumentSetup)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup)instrumentSetup).SetupTechnicalPoint;
        }
        internal static double CalculateHelmert2DOriginDeltaOrdinateThird(object traverseHelper, object application, object setup)
        {
            return ((Alrinor.Sprout.Data.Template.ExportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>.TraverseHelper)traverseHelper).CalculateHelmert2DOriginDeltaOrdinateThird((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)application, (Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)setup);
        }
        #endregion
    }
}
#pragma warning restore 1591
