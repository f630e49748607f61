namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 ".\Reports\ReportSectionTraverseComputedAccuracy.cshtml"

#line default
#line hidden

#line 2 ".\Reports\ReportSectionTraverseComputedAccuracy.cshtml"

#line default
#line hidden

#line 3 ".\Reports\ReportSectionTraverseComputedAccuracy.cshtml"
using System.Web;

#line default
#line hidden

#line 4 ".\Reports\ReportSectionTraverseComputedAccuracy.cshtml"

#line default
#line hidden

#line 5 ".\Reports\ReportSectionTraverseComputedAccuracy.cshtml"

#line default
#line hidden

#line 6 ".\Reports\ReportSectionTraverseComputedAccuracy.cshtml"

#line default
#line hidden

#line 7 ".\Reports\ReportSectionTraverseComputedAccuracy.cshtml"

#line default
#line hidden
using RazorEngine.Text;

    /// <summary>
    /// The template for the ReportSectionTraverseComputedAccuracy report.
    /// </summary>
    public partial class ReportSectionTraverseComputedAccuracy : ReportTemplateBase<ReportTemplateModel>
    {
        #region Fields

        private static ReportSectionTraverseComputedAccuracy instance;

        #endregion
    }
}
#pragma warning restore 1591
