namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "../../Reports/ReportSectionTPSInstrumentSetup.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "../../Reports/ReportSectionTPSInstrumentSetup.cshtml"
    
    #line default
    #line hidden
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using RazorEngine.Text;
    
    #line 3 "../../Reports/ReportSectionTPSInstrumentSetup.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "../../Reports/ReportSectionTPSInstrumentSetup.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "../../Reports/ReportSectionTPSInstrumentSetup.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "../../Reports/ReportSectionTPSInstrumentSetup.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "../../Reports/ReportSectionTPSInstrumentSetup.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "../../Reports/ReportSectionTPSInstrumentSetup.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionTPSInstrumentSetup : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden

        internal static ReportSectionTPSInstrumentSetup instance;
    }
}
#pragma warning restore 1591
