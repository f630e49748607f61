using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Reporting.Reports;
#nullable restore
#line 1 "..\..\Reports\ReportSectionTraverseAdjustment.cshtml"
using System.Diagnostics.CodeAnalysis;
#line default
#line hidden
#nullable disable

#nullable restore
#line 2 "..\..\Reports\ReportSectionTraverseAdjustment.cshtml"
#line default
#line hidden
#nullable disable

namespace Alrinor.Sprout.Reporting.Reports {
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::RazorEngine.Templating;
    
    #nullable restore
#line 3 "..\..\Reports\ReportSectionTraverseAdjustment.cshtml"

#line default
#line hidden
#nullable disable

    public partial class ReportSectionTraverseAdjustment : ReportTemplateBase<ReportTemplateModel> {
        #line hidden
        
        #line 1 "..\..\Reports\ReportSectionTraverseAdjustment.cshtml"
internal static ReportSectionTraverseAdjustment instance;

        #line default
        #line hidden
    }
}
#pragma warning restore 1591
