namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.CodeDom.Compiler;
    using RazorEngine.Templating; // For extension methods.
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Dom; using Alrinor.Sprout.Dom.Extended; using Alrinor.Sprout.Dom.Features; using Alrinor.Sprout.Dom.Persistence; using Alrinor.Sprout.Dom.Cache; using Alrinor.Sprout.Dom.Windows; using Alrinor.Sprout.Media; using Alrinor.Sprout.Operations.Contracts; using Alrinor.Sprout.Model; using Alrinor.Sprout.Geometry; using Alrinor.Sprout.Extensions; using Alrinor.Sprout.Geometry.Contracts; using Alrinor.Sprout.Core.Modularity; using Alrinor.Sprout.Geomatics.Contracts; using Alrinor.Sprout.Media.Contracts; using Alrinor.Sprout.Pcl; using Alrinor.Sprout.Utility; using Alrinor.Sprout.Geomatics.CoordinateSystems; using Alrinor.Sprout.Geomatics.Math; using Alrinor.Sprout.Math; using Alrinor.Sprout.Data.Template;
    
    /// <summary>
    /// Generates a section with every line passed as parameter, or else every line in the scene.
    /// </summary>
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLines : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        
        public override void Execute()
        {
            WriteLiteral("\r\n        <!--\r\n  ____ _               \r\n / ___| | ___  ___ ___  \r" +
                    "\n| |   | |/ _ \\/ __/ _ \\ \r\n| |___| | (_) \\__ \\  __/ \r\n \\____|_|\\___" +
                    "/|___\\___| \r\n                            \r\n-->\r\n\r\n<h2>Lines</h2" +
                    ">\r\n");

            
            #line 14 "..\..\ReportSectionLines.cshtml"
  
    IEnumerable<ILine> lines = ((IDictionary<string, object>)Model.Parameters).ContainsKey("Lines")
        ? Model.DynamicParameters.Lines
        : ((IQueryCache)Model.Content).Lines;

            
            #line default
            #line hidden

            
            #line 16 "..\..\ReportSectionLines.cshtml"
 foreach(ILine line in lines)
{
    
            
            #line default
            #line hidden

            
            #line 18 "..\..\ReportSectionLines.cshtml"
Write(Include("LineHeading", Model.WithParameters(new
{
    Line = line
})));

            
            #line default
            #line hidden

            
            #line 22 "..\..\ReportSectionLines.cshtml"
    if (line.Shape != null)
    {
        List<ITechnicalPoint> technicalPoints = line.Shape.QueryTechnicalPoints().ToList();
Write(Include("TechnicalPointList", Model.WithParameters(new
{
    TechnicalPoints = technicalPoints,
    Line = line
})));
    }

            
            #line default
            #line hidden
            
            #line 32 "..\..\ReportSectionLines.cshtml"
}

            
            #line default
            #line hidden

        }
    }
}
