#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System.CodeDom.Compiler;
    
    #line 1 "..\..\Reports\ReportSectionGNSSProcessingBaseline.cshtml"
    
    #line default
    #line hidden
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Extended.GNSS;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    
    #line 1 "..\..\Reports\ReportSectionGNSSProcessingBaseline.cshtml"
    using RazorEngine.Templating;
    
    #line default
    #line hidden
    using System.Dynamic;
    using Microsoft.CSharp.RuntimeBinder;
    using RazorEngine.Text;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Reports\ReportSectionGNSSProcessingBaseline.cshtml"
    using Alrinor.Sprout.Geomatics.Math;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Reports\ReportSectionGNSSProcessingBaseline.cshtml"
    using Alrinor.Sprout.Geomatics.Contracts;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Reports\ReportSectionGNSSProcessingBaseline.cshtml"
    
    #line default
    #line hidden
    
    public partial class ReportSectionGNSSProcessingBaseline : ReportTemplateBase<ReportTemplateModel>
    {
    }
}
#pragma warning restore 1591
