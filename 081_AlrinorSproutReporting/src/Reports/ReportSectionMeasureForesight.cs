#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "..\..\Tps\Reporting\Reports\ReportSectionMeasureForesight.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Tps\Reporting\Reports\ReportSectionMeasureForesight.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Tps\Reporting\Reports\ReportSectionMeasureForesight.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Tps\Reporting\Reports\ReportSectionMeasureForesight.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Tps\Reporting\Reports\ReportSectionMeasureForesight.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Tps\Reporting\Reports\ReportSectionMeasureForesight.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Tps\Reporting\Reports\ReportSectionMeasureForesight.cshtml"
    using Alrinor.Sprout.Dom.Extended;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Tps\Reporting\Reports\ReportSectionMeasureForesight.cshtml"
    using Alrinor.Sprout.Dom.Persistence;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Tps\Reporting\Reports\ReportSectionMeasureForesight.cshtml"
    using Alrinor.Sprout.Geomatics.Contracts;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Tps\Reporting\Reports\ReportSectionMeasureForesight.cshtml"
    
    #line default
    #line hidden
    
    #line 11 "..\..\Tps\Reporting\Reports\ReportSectionMeasureForesight.cshtml"
    using Alrinor.Sprout.Reporting.Reports;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Tps\Reporting\Reports\ReportSectionMeasureForesight.cshtml"
    
    #line default
    #line hidden

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionMeasureForesight : ReportTemplateBase<ReportTemplateModel>
    {
        
        private static ReportSectionMeasureForesight instance;
    }
}
#pragma warning restore 1591
