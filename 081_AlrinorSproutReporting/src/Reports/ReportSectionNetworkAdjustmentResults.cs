/*
 * Supplies the network adjustment results report section with static one-line helpers. Each helper
 * casts its object arguments to a domain, settings, RazorEngine or runtime-binder type, then reads
 * one property, calls one method or returns one resource string. One helper's object result can be
 * passed as another's argument, for example model to ProjectSettings to CoordinateSystemSettings
 * to CoordinateOrder. Because arguments are typed object, a wrong argument fails only at run time
 * with InvalidCastException, and a null receiver of a property read fails with
 * NullReferenceException. The #line directives point diagnostics for the using lines at
 * ReportSectionNetworkAdjustmentResults.cshtml, and #line hidden keeps the remaining lines out of
 * debugger stepping.
 */
namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "ReportSectionNetworkAdjustmentResults.cshtml"
using System.CodeDom.Compiler;

#line default
#line hidden
    using System;
    
    #line 2 "ReportSectionNetworkAdjustmentResults.cshtml"
    using System.Collections.Generic;

#line default
#line hidden
    using System.Dynamic;
    using System.Linq;
    

    public partial class ReportSectionNetworkAdjustmentResults : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        /// <summary>
        /// Takes no arguments. Its only step is calling HXqsaJcJILAupojJkLI, so any per-instance
        /// setup happens in that call before the template runs.
        /// </summary>
        public ReportSectionNetworkAdjustmentResults()
        {
            HXqsaJcJILAupojJkLI();
        }
        /// <summary>
        /// Casts to ICoordinateReferenceSystem, so the argument may be any object implementing that
        /// interface, such as the CRS object returned by GetCrs. A non-implementing object throws
        /// InvalidCastException before the property is read.
        /// </summary>
        internal static Alrinor.Sprout.Dom.GeodeticDatumKind GetGeodeticDatum(object a)
        {
            return ((Alrinor.Sprout.Dom.ICoordinateReferenceSystem)a).GeodeticDatum;
        }
        /// <summary>
        /// Reads the CoordinateSystem property through the same interface cast as GetGeodeticDatum.
        /// A single CRS object can therefore answer both questions without being cast twice by the
        /// caller.
        /// </summary>
        internal static Alrinor.Sprout.Dom.CoordinateSystemKind GetCoordinateSystemKind(object a)
        {
            return ((Alrinor.Sprout.Dom.ICoordinateReferenceSystem)a).CoordinateSystem;
        }
        /// <summary>
        /// Each label helper returns a resource string typed as object, so it can go straight to
        /// WriteTo or WriteLiteralTo. The value comes from the resource lookup of the current
        /// culture.
        /// </summary>
        internal static object GetLatitudeLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Latitude);}
        internal static object GetEastingLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Easting);}
        internal static object GetLongitudeLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Longitude);}
        /// <summary>
        /// Casting the static field FBMK7J7LgTYyLAAWkOE to object forces a reference comparison
        /// with null, so an overloaded == on the field's type cannot change the answer.
        /// </summary>
        internal static bool IsInstanceNull(){return ((object)FBMK7J7LgTYyLAAWkOE==null);}
        /// <summary>
        /// Returns the same static field that IsInstanceNull tests. It is null whenever
        /// IsInstanceNull reports true, so callers check that first if they need a non-null
        /// instance.
        /// </summary>
        internal static ReportSectionNetworkAdjustmentResults GetInstance(){return (FBMK7J7LgTYyLAAWkOE);}
        /// <summary>
        /// Forwards the int argument unchanged to l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV
        /// and returns its result as object. Callers that need text cast it, as WriteLiteralTo does
        /// with its second argument.
        /// </summary>
        internal static object DecryptString(int a){return (l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(a));}
        /// <summary>
        /// The second argument is cast with (string), so a null passes through to WriteLiteral,
        /// while a non-string object throws InvalidCastException. WriteLiteral emits the text as
        /// written, whereas WriteTo goes through Write.
        /// </summary>
        internal static void WriteLiteralTo(object a, object b){((RazorEngine.Templating.TemplateBase)a).WriteLiteral((string)b);}
        /// <summary>
        /// Turns a RuntimeTypeHandle, such as one produced by ResolveTypeHandle, into a System.Type
        /// that can be passed as a type argument to CreateConvertBinder.
        /// </summary>
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle a){return (System.Type.GetTypeFromHandle(a));}
        /// <summary>
        /// Wraps Binder.Convert. Flags, target type and context type together describe a runtime
        /// conversion of a dynamic value, and the binder is returned as object for the caller to
        /// cast.
        /// </summary>
        internal static object CreateConvertBinder(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags a, System.Type b, System.Type c){return (Microsoft.CSharp.RuntimeBinder.Binder.Convert(a, b, c));}
        /// <summary>
        /// Wraps CSharpArgumentInfo.Create. The name argument is cast to string, and a null name
        /// stands for an unnamed argument.
        /// </summary>
        internal static object CreateArgumentInfo(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags a, object b){return (Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(a, (string)b));}
        /// <summary>
        /// DynamicParameters is read from the model cast to TemplateModel. The runtime-binder
        /// helpers above supply the pieces needed to convert such dynamic values.
        /// </summary>
        internal static object GetDynamicParameters(object a){return (((Alrinor.Sprout.Data.Template.TemplateModel)a).DynamicParameters);}
        /// <summary>
        /// Forwards an int token to blXsMDclFwAXe3lZdo.CfGIXtTdcZLAtxDM4Z.XI3em4COTjjTJ and returns
        /// the RuntimeTypeHandle it yields. Pairing it with GetTypeFromHandle gives a System.Type.
        /// </summary>
        internal static System.RuntimeTypeHandle ResolveTypeHandle(int token){return (blXsMDclFwAXe3lZdo.CfGIXtTdcZLAtxDM4Z.XI3em4COTjjTJ(token));}
        /// <summary>
        /// First step of the settings chain. The model yields ProjectSettings,
        /// GetCoordinateSystemSettings and GetCoordinateOrder continue from it, and the unit
        /// helpers read IUnitSettings.
        /// </summary>
        internal static object GetProjectSettings(object a){return (((Alrinor.Sprout.Data.Template.TemplateModel)a).ProjectSettings);}
        /// <summary>
        /// Returns the CRS of a coordinate system parameter, which GetGeodeticDatum and
        /// GetCoordinateSystemKind then inspect.
        /// </summary>
        internal static object GetCrs(object a){return (((Alrinor.Sprout.Dom.Adjustment.ICoordinateSystemParameter)a).CRS);}
        internal static Alrinor.Sprout.Geometry.Contracts.DimensionKind GetDimensionKind(object a){return (((Alrinor.Sprout.Dom.Adjustment.IAdjustmentParameter)a).DimensionKind);}
        /// <summary>
        /// Casts to the ProjectSettings class rather than an interface, so only that class or a
        /// subclass is accepted here.
        /// </summary>
        internal static object GetCoordinateSystemSettings(object a){return (((Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings)a).CoordinateSystemSettings);}
        internal static Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder GetCoordinateOrder(object a){return (((Alrinor.Sprout.Dom.Persistence.Settings.ICoordinateSystemSettings)a).CoordinateOrder);}
        /// <summary>
        /// Unlike WriteLiteralTo, this passes the value as object to Write, so non-string values
        /// such as formatted results can be written directly.
        /// </summary>
        internal static void WriteTo(object a, object b){((RazorEngine.Templating.TemplateBase)a).Write(b);}
        /// <summary>
        /// Include renders the named template and returns its writer. Nothing reaches this
        /// section's output until that writer is handed to WriteWriterTo, so the two calls go in
        /// that order.
        /// </summary>
        internal static object IncludeTemplate(object a, object b){return (((RazorEngine.Templating.TemplateBase<ReportTemplateModel>)a).Include((string)b));}
        /// <summary>
        /// The second argument must be the TemplateWriter returned by IncludeTemplate, otherwise
        /// the cast throws InvalidCastException.
        /// </summary>
        internal static void WriteWriterTo(object a, object b){((RazorEngine.Templating.TemplateBase)a).Write((RazorEngine.Templating.TemplateWriter)b);}
        /// <summary>
        /// Entry point for adjustment settings. The Parameter read here is the kind of object that
        /// GetTerrestrialParameter, GetCoordinateSystemParameter, GetDimensionKind and the
        /// level-of-confidence helpers cast to IAdjustmentParameter.
        /// </summary>
        internal static object GetResultParameter(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentResult)a).Parameter);}
        internal static object GetTerrestrialParameter(object a){return (((Alrinor.Sprout.Dom.Adjustment.IAdjustmentParameter)a).TerrestrialParameter);}
        /// <summary>
        /// Usage flags like this and the rotation and scale usages below are ParameterUsage values.
        /// They let a caller decide per parameter whether its adjusted row is written.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Adjustment.ParameterUsage GetScaleFactorCorrectionUsage(object a){return (((Alrinor.Sprout.Dom.Adjustment.ITerrestrialParameter)a).ScaleFactorCorrectionUsage);}
        internal static Alrinor.Sprout.Dom.Adjustment.ParameterUsage GetRefractionCoefficientCorrectionUsage(object a){return (((Alrinor.Sprout.Dom.Adjustment.ITerrestrialParameter)a).RefractionCoefficientCorrectionUsage);}
        internal static object GetCoordinateSystemParameter(object a){return (((Alrinor.Sprout.Dom.Adjustment.IAdjustmentParameter)a).CoordinateSystemParameter);}
        internal static Alrinor.Sprout.Dom.Adjustment.ParameterUsage GetRotationXUsage(object a){return (((Alrinor.Sprout.Dom.Adjustment.ICoordinateSystemParameter)a).RotationXUsage);}
        internal static Alrinor.Sprout.Dom.Adjustment.ParameterUsage GetScaleFactorUsage(object a){return (((Alrinor.Sprout.Dom.Adjustment.ICoordinateSystemParameter)a).ScaleFactorUsage);}
        internal static object GetAdjustedValueAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Adjusted_Value_Abbreviated);}
        internal static object GetStandardDeviationAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_StandardDeviation_Abbreviated);}
        /// <summary>
        /// Kernel result values are plain doubles. Since NaN == NaN is false, checking them for NaN
        /// needs IsNaN rather than equality.
        /// </summary>
        internal static double GetAdjustedScaleFactorCorrection(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).AdjustedScaleFactorCorrection);}
        /// <summary>
        /// For example, IsNaN(0.0 / 0.0) is true, while IsNaN(0.0) is false.
        /// </summary>
        internal static bool IsNaN(double a){return (double.IsNaN(a));}
        internal static object GetScaleFactorS0Label(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_ScaleFactor_S0);}
        /// <summary>
        /// The formatting helpers take the FormatHelper as their first argument and the raw double
        /// second, and return the formatted value as object, ready for WriteTo.
        /// </summary>
        internal static object FormatScaleFactor(object a, double b){return (((Alrinor.Sprout.Data.Template.ExportTemplateBase<ReportTemplateModel>.FormatHelper)a).AsScaleFactor(b));}
        internal static double GetAdjustedScaleFactorCorrectionResidual(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).AdjustedScaleFactorCorrectionResidual);}
        internal static double GetAdjustedRefractionCoefficientCorrection(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).AdjustedRefractionCoefficientCorrection);}
        internal static object GetRefractionCoefficientLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_VerticalRefraction_Coefficient_Z0);}
        internal static object FormatNumberWith2DecimalPlaces(object a, double b){return (((Alrinor.Sprout.Data.Template.ExportTemplateBase<ReportTemplateModel>.FormatHelper)a).AsNumberWith2DecimalPlaces(b));}
        internal static double GetAdjustedRefractionCoefficientCorrectionResidual(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).AdjustedRefractionCoefficientCorrectionResidual);}
        internal static double GetStandardDeviationRefractionCoefficientCorrection(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).StandardDeviationRefractionCoefficientCorrection);}
        internal static double GetAdjustedGnssRotationXCorrection(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).AdjustedGNSSRotationXCorrection);}
        internal static object GetGnssRotationXLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_GNSS_Rotation_XAxis);}
        /// <summary>
        /// Used with GetAngleSecondsAbbreviation for the GNSS rotation rows. The formatted number
        /// and its unit label come from separate helpers, so a caller writes both.
        /// </summary>
        internal static object FormatAngleSecondsOnly(object a, double b){return (((Alrinor.Sprout.Data.Template.ExportTemplateBase<ReportTemplateModel>.FormatHelper)a).AsAngleSecondsOnly(b));}
        /// <summary>
        /// Abbreviations come from an AbbreviationHelper instance, not from resources, unlike the
        /// label helpers.
        /// </summary>
        internal static object GetAngleSecondsAbbreviation(object a){return (((Alrinor.Sprout.Data.Template.ExportTemplateBase<ReportTemplateModel>.AbbreviationHelper)a).ForAngleSeconds);}
        internal static double GetStandardDeviationGnssRotationXCorrection(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).StandardDeviationAdjustedGNSSRotationXCorrection);}
        internal static Alrinor.Sprout.Dom.Adjustment.ParameterUsage GetRotationYUsage(object a){return (((Alrinor.Sprout.Dom.Adjustment.ICoordinateSystemParameter)a).RotationYUsage);}
        internal static double GetAdjustedGnssRotationYCorrection(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).AdjustedGNSSRotationYCorrection);}
        internal static object GetGnssRotationYLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_GNSS_Rotation_YAxis);}
        internal static double GetAdjustedGnssRotationYCorrectionResidual(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).AdjustedGNSSRotationYCorrectionResidual);}
        internal static double GetStandardDeviationGnssRotationYCorrection(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).StandardDeviationAdjustedGNSSRotationYCorrection);}
        internal static Alrinor.Sprout.Dom.Adjustment.ParameterUsage GetRotationZUsage(object a){return (((Alrinor.Sprout.Dom.Adjustment.ICoordinateSystemParameter)a).RotationZUsage);}
        internal static object GetGnssRotationZLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_GNSS_Rotation_ZAxis);}
        internal static double GetAdjustedGnssRotationZCorrection(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).AdjustedGNSSRotationZCorrection);}
        internal static double GetAdjustedGnssRotationZCorrectionResidual(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).AdjustedGNSSRotationZCorrectionResidual);}
        internal static double GetStandardDeviationGnssRotationZCorrection(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).StandardDeviationAdjustedGNSSRotationZCorrection);}
        internal static object GetGnssScaleFactorLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_GNSS_ScaleFactor);}
        internal static double GetAdjustedGnssScaleFactorCorrection(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).AdjustedGNSSScaleFactorCorrection);}
        internal static double GetAdjustedGnssScaleFactorCorrectionResidual(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).AdjustedGNSSScaleFactorCorrectionResidual);}
        internal static double GetStandardDeviationGnssScaleFactorCorrection(object a){return (((Alrinor.Sprout.Dom.Adjustment.AdjustmentKernelResult)a).StandardDeviationAdjustedGNSSScaleFactorCorrection);}
        internal static object GetStandardDeviationsLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_StandardDeviations);}
        /// <summary>
        /// These ordinate labels come from the Workspace resources rather than the Reporting
        /// resources used by the other labels.
        /// </summary>
        internal static object GetOrdinateEastLabel(){return (Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_E);}
        internal static object GetDistanceAbbreviation(object a){return (((Alrinor.Sprout.Data.Template.ExportTemplateBase<ReportTemplateModel>.AbbreviationHelper)a).ForDistance);}
        internal static object GetOrdinateLatLabel(){return (Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Lat);}
        internal static object GetOrdinateLongLabel(){return (Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Long);}
        internal static object GetOrdinateWgs84LatLabel(){return (Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Lat);}
        internal static object GetOrdinateWgs84LongLabel(){return (Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Long);}
        internal static object GetStandardDeviationHeightAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_StandardDeviation_Height_Abbreviated);}
        /// <summary>
        /// PointRole is read through the ITechnicalPoint interface. GetPointQuality and GetPointId
        /// use extension methods on the same interface.
        /// </summary>
        internal static Alrinor.Sprout.Dom.PointRole GetPointRole(object a){return (((Alrinor.Sprout.Dom.ITechnicalPoint)a).PointRole);}
        /// <summary>
        /// Quality is an extension method, so its handling of a null point depends on that method,
        /// not on this cast.
        /// </summary>
        internal static object GetPointQuality(object a){return (Alrinor.Sprout.Dom.TechnicalPointExtensions.Quality((Alrinor.Sprout.Dom.ITechnicalPoint)a));}
        internal static double GetMeanError(object a){return (((Alrinor.Sprout.Dom.IQuality)a).MeanError);}
        /// <summary>
        /// Q11, Q22 and Q33 are read separately from MeanError. A caller combining them uses Sqrt,
        /// for example Sqrt(0.25) is 0.5.
        /// </summary>
        internal static double GetQ22(object a){return (((Alrinor.Sprout.Dom.IQuality)a).Q22);}
        /// <summary>
        /// Math.Sqrt returns NaN for a negative or NaN input, so IsNaN can detect such results
        /// afterwards.
        /// </summary>
        internal static double Sqrt(double a){return (System.Math.Sqrt(a));}
        /// <summary>
        /// Distance unit and precision are read separately from IUnitSettings and passed to
        /// FormatDistance.
        /// </summary>
        internal static Alrinor.Sprout.Math.Units.LinearUnit GetDistanceUnit(object a){return (((Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings)a).DistanceUnit);}
        internal static int GetDistanceUnitPrecision(object a){return (((Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings)a).DistanceUnitPrecision);}
        /// <summary>
        /// Passes value, unit, precision and the bool through unchanged, and casts the last
        /// argument to MathNumberFormat, so it must be of that type.
        /// </summary>
        internal static object FormatDistance(object a, double b, Alrinor.Sprout.Math.Units.LinearUnit c, int d, bool e, object g){return (((Alrinor.Sprout.Data.Template.ExportTemplateBase<ReportTemplateModel>.FormatHelper)a).AsDistance(b, c, d, e, (Alrinor.Sprout.Math.MathNumberFormat)g));}
        internal static double GetQ11(object a){return (((Alrinor.Sprout.Dom.IQuality)a).Q11);}
        internal static double GetQ33(object a){return (((Alrinor.Sprout.Dom.IQuality)a).Q33);}
        internal static object GetStationLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Station);}
        internal static object GetOrdinateNorthLabel(){return (Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_N);}
        /// <summary>
        /// ExtendedTechnicalPoint exposes both the underlying DomainObject and its Position.
        /// Position quality is read via GetPositionQuality, then the local-grid deviations come
        /// from the ExtendedQuality.
        /// </summary>
        internal static object GetDomainObject(object a){return (((Alrinor.Sprout.Dom.Extended.ExtendedTechnicalPoint)a).DomainObject);}
        internal static object GetPosition(object a){return (((Alrinor.Sprout.Dom.Extended.ExtendedTechnicalPoint)a).Position);}
        internal static object GetPositionQuality(object a){return (((Alrinor.Sprout.Dom.Extended.ExtendedPosition)a).Quality);}
        /// <summary>
        /// PointId comes from an extension on ITechnicalPoint. A DomainObject from GetDomainObject
        /// is one possible argument, provided it implements that interface.
        /// </summary>
        internal static object GetPointId(object a){return (Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId((Alrinor.Sprout.Dom.ITechnicalPoint)a));}
        internal static double GetStandardDeviationYLocalGrid(object a){return (((Alrinor.Sprout.Dom.Extended.ExtendedQuality)a).StandardDeviationYLocalGridPosition);}
        internal static double GetStandardDeviationXLocalGrid(object a){return (((Alrinor.Sprout.Dom.Extended.ExtendedQuality)a).StandardDeviationXLocalGridPosition);}
        /// <summary>
        /// MoveNext works on the non-generic IEnumerator. A loop calls it until it returns false
        /// and reads the current item between calls.
        /// </summary>
        internal static bool MoveNext(object a){return (((System.Collections.IEnumerator)a).MoveNext());}
        /// <summary>
        /// Dispose follows the enumeration. The cast to IDisposable throws InvalidCastException for
        /// an object that does not implement it.
        /// </summary>
        internal static void DisposeObject(object a){((System.IDisposable)a).Dispose();}
        /// <summary>
        /// The 2D and 1D confidence levels are enum values. FormatEnum turns either into display
        /// text.
        /// </summary>
        internal static Alrinor.Sprout.Dom.Adjustment.LevelOfConfidence2D GetLevelOfConfidence2D(object a){return (((Alrinor.Sprout.Dom.Adjustment.IAdjustmentParameter)a).LevelOfConfidence2D);}
        internal static Alrinor.Sprout.Dom.Adjustment.LevelOfConfidence1D GetLevelOfConfidence1D(object a){return (((Alrinor.Sprout.Dom.Adjustment.IAdjustmentParameter)a).LevelOfConfidence1D);}
        internal static object GetConfidenceLevelsLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_ConfidenceLevels);}
        /// <summary>
        /// AsEnum receives the enum boxed as object, so both LevelOfConfidence2D and
        /// LevelOfConfidence1D go through this one helper.
        /// </summary>
        internal static object FormatEnum(object a, object b){return (((Alrinor.Sprout.Data.Template.ExportTemplateBase<ReportTemplateModel>.FormatHelper)a).AsEnum(b));}
        internal static object GetSemiMajorAxisLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_SemiMajorAxis);}
        internal static object GetOrientationPhiLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Orientation_Phi);}
        internal static object GetAngleDegreeAbbreviation(object a){return (((Alrinor.Sprout.Data.Template.ExportTemplateBase<ReportTemplateModel>.AbbreviationHelper)a).ForAngleDegree);}
        internal static object FormatRawAngleDegreesOnly(object a, double b){return (((Alrinor.Sprout.Data.Template.ExportTemplateBase<ReportTemplateModel>.FormatHelper)a).AsRawAngleDegreesOnly(b));}
        internal static object GetRelativeConfidenceEllipsesLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_RelativeConfidenceEllipses);}
        internal static object GetRelativeErrorEllipsesLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_RelativeErrorEllipses);}
        internal static object GetFromLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_From);}
        internal static object GetSemiMinorAxisLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_SemiMinorAxis);}
        internal static object GetOrientationPsiLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Orientation_Psi);}
        /// <summary>
        /// Returns the shared DefaultInstance of NaturalStringComparer as object, so repeated calls
        /// hand out the same comparer.
        /// </summary>
        internal static object GetNaturalStringComparer(){return (Alrinor.Sprout.Utility.Comparer.NaturalStringComparer.DefaultInstance);}
        internal static object GetMeasurementAdjustedResult(object a){return (((Alrinor.Sprout.Dom.IMeasurement)a).AdjustedResult);}
        /// <summary>
        /// Target point ids come from an IMeasurement extension method. Together with
        /// IsNullOrEmpty, a caller can tell measurements with no target id apart.
        /// </summary>
        internal static object GetTargetPointId(object a){return (Alrinor.Sprout.Dom.MeasurementExtensions.TargetPointId((Alrinor.Sprout.Dom.IMeasurement)a));}
        /// <summary>
        /// Casts to string first, so a null argument yields true, an empty string yields true, and
        /// a non-string object throws InvalidCastException.
        /// </summary>
        internal static bool IsNullOrEmpty(object a){return (string.IsNullOrEmpty((string)a));}
        /// <summary>
        /// The relative error ellipse radii, psi and height deviation are read from
        /// IAdjustedMeasurementResult, the kind of object returned by GetMeasurementAdjustedResult.
        /// </summary>
        internal static double GetRelativeErrorEllipseMajorRadius(object a){return (((Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult)a).RelativeErrorEllipseMajorRadius);}
        internal static double GetRelativeErrorEllipseStandardDeviationHeight(object a){return (((Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult)a).RelativeErrorEllipseStandardDeviationHeight);}
        /// <summary>
        /// string.Concat treats null parts as empty, so Concat("A", null, "B") gives "AB", but each
        /// part must be a string or the cast throws.
        /// </summary>
        internal static object Concat(object a, object b, object c){return (string.Concat((string)a, (string)b, (string)c));}
        internal static double GetRelativeErrorEllipseMinorRadius(object a){return (((Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult)a).RelativeErrorEllipseMinorRadius);}
        internal static double GetRelativeErrorEllipsePsi(object a){return (((Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult)a).RelativeErrorEllipsePsi);}
        internal static object GetComponentLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Component);}
        internal static object GetExternalReliabilityAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_ExternalReliability_Abbreviated);}
        internal static object GetObservationTypeLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_ObservationType);}
        /// <summary>
        /// The reliability helpers below read one IExternalReliability object per axis: a value, a
        /// reason, and for some axes the source or target of that reason.
        /// </summary>
        internal static object GetTargetLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Target);}
        internal static object GetPointAdjustedResult(object a){return (((Alrinor.Sprout.Dom.ITechnicalPoint)a).AdjustedResult);}
        internal static object GetEastWestAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_EastWest_Abbreviated);}
        internal static double GetExternalReliabilityY(object a){return (((Alrinor.Sprout.Dom.Adjustment.IExternalReliability)a).ExternalReliabilityY);}
        internal static Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason GetReasonY(object a){return (((Alrinor.Sprout.Dom.Adjustment.IExternalReliability)a).ReasonY);}
        internal static object GetReasonTargetY(object a){return (((Alrinor.Sprout.Dom.Adjustment.IExternalReliability)a).ReasonTargetY);}
        internal static object GetNorthSouthAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_NorthSouth_Abbreviated);}
        internal static double GetExternalReliabilityX(object a){return (((Alrinor.Sprout.Dom.Adjustment.IExternalReliability)a).ExternalReliabilityX);}
        internal static object GetReasonTargetX(object a){return (((Alrinor.Sprout.Dom.Adjustment.IExternalReliability)a).ReasonTargetX);}
        internal static object GetHeightLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Height);}
        internal static double GetExternalReliabilityZ(object a){return (((Alrinor.Sprout.Dom.Adjustment.IExternalReliability)a).ExternalReliabilityZ);}
        internal static Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason GetReasonZ(object a){return (((Alrinor.Sprout.Dom.Adjustment.IExternalReliability)a).ReasonZ);}
        /// <summary>
        /// Passes the reason and the second argument to GetExternalReliabilityReason in the same
        /// order and returns its result unchanged.
        /// </summary>
        internal static object FormatExternalReliabilityReason(Alrinor.Sprout.Dom.Adjustment.ExternalReliabilityReason reason, object a){return (GetExternalReliabilityReason(reason, a));}
        internal static object GetReasonSourceZ(object a){return (((Alrinor.Sprout.Dom.Adjustment.IExternalReliability)a).ReasonSourceZ);}
        internal static object GetReasonTargetZ(object a){return (((Alrinor.Sprout.Dom.Adjustment.IExternalReliability)a).ReasonTargetZ);}
        /// <summary>
        /// The adjusted TPS observations labels and abbreviations below name the columns for
        /// angles, distances, their residuals and the trigonometric height difference.
        /// </summary>
        internal static object GetAdjustedTpsObservationsLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Adjusted_TPS_Observations);}
        internal static object GetFromStationLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_FromStation);}
        internal static object GetTargetPointLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_TargetPoint);}
        internal static object GetHorizontalAngleAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_HorizontalAngle_Abbreviated);}
        internal static object GetAngleAbbreviation(object a){return (((Alrinor.Sprout.Data.Template.ExportTemplateBase<ReportTemplateModel>.AbbreviationHelper)a).ForAngle);}
        internal static object GetVerticalAngleAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_VerticalAngle_Abbreviated);}
        internal static object GetHorizontalDistanceAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_HorizontalDistance_Abbreviated);}
        internal static object GetSlopeDistanceAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_SlopeDistance_Abbreviated);}
        internal static object GetResidualHorizontalAngleAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Residual_HorizontalAngle_Abbreviated);}
        internal static object GetResidualVerticalAngleAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Residual_VerticalAngle_Abbreviated);}
        internal static object GetResidualHorizontalDistanceAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Residual_HorizontalDistance_Abbreviated);}
        internal static object GetResidualSlopeDistanceAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Residual_SlopeDistance_Abbreviated);}
        internal static object GetTrigonometricHeightDifferenceAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Trigonometric_HeightDifference_Abbreviated);}
        internal static object GetWTestTrigonometricHeightDifferenceAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_WTest_Trigonometric_HeightDifference_Abbreviated);}
        /// <summary>
        /// Source is cast to ISetup by GetSetupPointId to get the station id, while Target goes to
        /// the point helpers.
        /// </summary>
        internal static object GetMeasurementSource(object a){return (((Alrinor.Sprout.Dom.IMeasurement)a).Source);}
        internal static object GetSetupPointId(object a){return (Alrinor.Sprout.Dom.SetupExtensions.PointId((Alrinor.Sprout.Dom.ISetup)a));}
        internal static object GetMeasurementTarget(object a){return (((Alrinor.Sprout.Dom.IMeasurement)a).Target);}
        /// <summary>
        /// Residuals are read through IResidual as a single double, then formatted with FormatAngle
        /// or FormatDistance depending on the column.
        /// </summary>
        internal static double GetResidualValue(object a){return (((Alrinor.Sprout.Dom.Adjustment.IResidual)a).Value);}
        internal static int GetAngularUnitPrecision(object a){return (((Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings)a).AngularUnitPrecision);}
        /// <summary>
        /// Value, angular unit, precision and the bool are passed through to AsAngle unchanged. The
        /// unit and precision come from GetAngularUnit and GetAngularUnitPrecision.
        /// </summary>
        internal static object FormatAngle(object a, double b, Alrinor.Sprout.Math.Units.AngularUnit c, int d, bool e){return (((Alrinor.Sprout.Data.Template.ExportTemplateBase<ReportTemplateModel>.FormatHelper)a).AsAngle(b, c, d, e));}
        internal static double GetVerticalAngle(object a){return (((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)a).VerticalAngle);}
        internal static Alrinor.Sprout.Math.Units.AngularUnit GetAngularUnit(object a){return (((Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings)a).AngularUnit);}
        /// <summary>
        /// A bool test offered next to GetVerticalAngle on the same ITPSMeasurement, so a caller
        /// can check before reading the angle.
        /// </summary>
        internal static bool HasVerticalAngle(object a){return (Alrinor.Sprout.Dom.TPSMeasurementExtensions.HasVerticalAngle((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)a));}
        internal static double GetSlopeDistance(object a){return (((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)a).SlopeDistance);}
        /// <summary>
        /// Math.Cos works in radians. Cos(0) is 1 and Cos(Math.PI / 3) is 0.5 up to rounding, so an
        /// angle in another unit must be converted before the call.
        /// </summary>
        internal static double Cos(double a){return (System.Math.Cos(a));}
        /// <summary>
        /// Instrument and reflector heights come from IMeasurement extensions, while the height
        /// difference comes from an ITPSMeasurement extension, so a measurement passed to all three
        /// must implement both interfaces.
        /// </summary>
        internal static double GetInstrumentHeight(object a){return (Alrinor.Sprout.Dom.MeasurementExtensions.InstrumentHeight((Alrinor.Sprout.Dom.IMeasurement)a));}
        internal static double GetReflectorHeight(object a){return (Alrinor.Sprout.Dom.MeasurementExtensions.ReflectorHeight((Alrinor.Sprout.Dom.IMeasurement)a));}
        internal static double GetHeightDifference(object a){return (Alrinor.Sprout.Dom.TPSMeasurementExtensions.HeightDifference((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)a));}
        /// <summary>
        /// The standard deviation of the trigonometric height difference comes from the adjusted
        /// measurement result, not from the raw measurement used by GetHeightDifference.
        /// </summary>
        internal static double GetStandardDeviationTrigonometricHeightDifference(object a){return (((Alrinor.Sprout.Dom.Adjustment.IAdjustedMeasurementResult)a).StandardDeviationAdjustedTrigonometricHeightDifference);}
        /// <summary>
        /// The continued heading is a separate resource from the first TPS observations heading.
        /// </summary>
        internal static object GetAdjustedTpsObservationsContinuedLabel(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_Adjusted_TPS_Observations_Continued);}
        internal static object GetStandardDeviationHorizontalAngleAbbreviation(){return (Alrinor.Sprout.Reporting.Properties.Resources.AdjustmentReport_StandardDeviation_HorizontalAngle_Abbreviated);}
    }
}
