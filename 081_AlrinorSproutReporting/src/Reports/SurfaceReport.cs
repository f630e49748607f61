using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Reporting.Properties;
using RazorEngine.Templating;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode( "RazorGenerator", "2.0.0.0" )]
    public class SurfaceReport : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden

        public SurfaceReport()
        {
        }

        public override void Execute()
        {
            List<ISurface> surfaces;

            WriteLiteral("\n\n");

            surfaces = ( ( IEnumerable<ISurface> ) ( ( ( Model.Parameters.ContainsKey( "Source" ) ) ? ( Model.DynamicParameters.Source ) : ( Model.Content.Surfaces ) ) ) ).OrderBy( s => s.DateTime ).ToList();

            WriteLiteral("\n");

            Write(Resources.SurfaceReport_Title);

            WriteLiteral("\n");

            Write(Include("_Header.cshtml"));

            WriteLiteral("\n");

            Write(Include("_Title.cshtml", Model.WithParameters(new { Title = Resources.SurfaceReport_Title })));

            WriteLiteral("\n");

            Write(Include("_Footer.cshtml"));

            WriteLiteral("\n");

            Write(Include("ReportSectionSurfaces", Model.WithParameters(new { Surfaces = surfaces })));

            WriteLiteral("\n");
        }
    }
}
#pragma warning restore 1591
