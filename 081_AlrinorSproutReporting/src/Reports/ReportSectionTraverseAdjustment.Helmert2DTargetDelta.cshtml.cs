#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionTraverseAdjustment : ReportTemplateBase<ReportTemplateModel>
    {
        
        internal static double GetHelmert2DTargetDeltaOrdinateThird(object helper, object application, object setup)
        {
return ((global::Alrinor.Sprout.Data.Template.ExportTemplateBase<global::Alrinor.Sprout.Reporting.ReportTemplateModel >.TraverseHelper)(helper)).CalculateHelmert2DTargetDeltaOrdinateThird(((global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseApplication)(application)), ((global::Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)(setup)));
        }
        #pragma warning restore 1591
    }
}
#pragma warning restore 1591
