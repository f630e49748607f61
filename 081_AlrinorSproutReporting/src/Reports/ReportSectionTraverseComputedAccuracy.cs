#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden

    using System;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionTraverseComputedAccuracy : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionTraverseComputedAccuracy()
        {
        }
        
        internal static void WriteLiteralTo(object template, object literal)
        {
            ((RazorEngine.Templating.TemplateBase)template).WriteLiteral((string)literal);
        }
        
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }
        
        internal static object CreateConvertBinder(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags flags, System.Type type, System.Type context)
        {
            return Microsoft.CSharp.RuntimeBinder.Binder.Convert(flags, type, context);
        }
        
        internal static object CreateArgumentInfo(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags flags, object name)
        {
            return Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(flags, (string)name);
        }
        
        internal static object GetDynamicParameters(object model)
        {
            return ((TemplateModel)model).DynamicParameters;
        }
        
        internal static object GetProjectSettings(object model)
        {
            return ((TemplateModel)model).ProjectSettings;
        }
        
        internal static object GetComputedAccuracyText()
        {
            return Resources.TraverseReport_ComputedAccuracy;
        }
        
        internal static object GetComputedAccuracyBeforeAdjustmentText()
        {
            return Resources.TraverseReport_ComputedAccuracyBeforeAdjustment;
        }

        internal static void WriteTo(object template, object value)
        {
            ((RazorEngine.Templating.TemplateBase)template).Write(value);
        }
        
        internal static object GetTwoDAccuracyText()
        {
            return Resources.TraverseReport_2DAccuracy;
        }
        
        internal static object GetDirectionOfErrorText()
        {
            return Resources.TraverseReport_DirectionOfError;
        }
        
        internal static int GetAngularUnitPrecision(object settings)
        {
            return ((IUnitSettings)settings).AngularUnitPrecision;
        }
        
        internal static object GetLengthOfErrorText()
        {
            return Resources.TraverseReport_LengthOfError;
        }
        
        internal static int GetDistanceUnitPrecision(object settings)
        {
            return ((IUnitSettings)settings).DistanceUnitPrecision;
        }
        
        internal static object GetHeightErrorText()
        {
            return Resources.TraverseReport_HeightError;
        }
        
        internal static object GetHeightMisclosureText()
        {
            return Resources.TraverseReport_HeightMisclosureColon;
        }
        
        internal static LinearUnit GetDistanceUnit(object settings)
        {
            return ((IUnitSettings)settings).DistanceUnit;
        }
        
        internal static object GetTpsSettings(object model)
        {
            return ((TemplateModel)model).TpsSettings;
        }
        
        internal static double GetErrorPerAngle(object tpsSettings)
        {
            return ((TPSSettings)tpsSettings).ErrorPerAngleValue;
        }
        
        internal static AngularUnit GetAngularUnit(object settings)
        {
            return ((IUnitSettings)settings).AngularUnit;
        }
        
        internal static object GetMaxLengthErrorText()
        {
            return Resources.TraverseReport_MaxLengthError;
        }
        
        internal static double GetErrorPerDistance(object tpsSettings)
        {
            return ((TPSSettings)tpsSettings).ErrorPerDistanceValue;
        }
        
        internal static object GetMaxHeightErrorText()
        {
            return Resources.TraverseReport_MaxHeightError;
        }
        
        internal static double GetMaxHeightErrorPerStation(object tpsSettings)
        {
            return ((TPSSettings)tpsSettings).MaxHeightErrorPerTraverseStation;
        }
        
        internal static object FormatDistance(object formatHelper, double value, LinearUnit unit, int precision, bool withUnit, object numberFormat)
        {
            return ((ExportTemplateBase<ReportTemplateModel>.FormatHelper)formatHelper).AsDistance(value, unit, precision, withUnit, (MathNumberFormat)numberFormat);
        }
        
        internal static object GetMaxHeightCorrectionText()
        {
            return Resources.TraverseReport_MaxHeightCorrection;
        }
    }
}
#pragma warning restore 1591
