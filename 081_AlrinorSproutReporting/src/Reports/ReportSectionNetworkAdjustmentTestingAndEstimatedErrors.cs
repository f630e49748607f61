using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Geomatics.Adjustment;
using Alrinor.Sprout.Reporting;
#line hidden

namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "..\..\Reports\ReportSectionNetworkAdjustmentTestingAndEstimatedErrors.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Reports\ReportSectionNetworkAdjustmentTestingAndEstimatedErrors.cshtml"
    using Alrinor.Sprout.Data;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Reports\ReportSectionNetworkAdjustmentTestingAndEstimatedErrors.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Reports\ReportSectionNetworkAdjustmentTestingAndEstimatedErrors.cshtml"
    using Alrinor.Sprout.Geomatics;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Reports\ReportSectionNetworkAdjustmentTestingAndEstimatedErrors.cshtml"
    using Alrinor.Sprout.Geomatics.Adjustment;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Reports\ReportSectionNetworkAdjustmentTestingAndEstimatedErrors.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Reports\ReportSectionNetworkAdjustmentTestingAndEstimatedErrors.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Reports\ReportSectionNetworkAdjustmentTestingAndEstimatedErrors.cshtml"
    using Alrinor.Sprout.Reporting;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Reports\ReportSectionNetworkAdjustmentTestingAndEstimatedErrors.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionNetworkAdjustmentTestingAndEstimatedErrors : ReportTemplateBase<ReportTemplateModel>
    {
        internal static ReportSectionNetworkAdjustmentTestingAndEstimatedErrors instance;
    }
}
#pragma warning restore 1591
