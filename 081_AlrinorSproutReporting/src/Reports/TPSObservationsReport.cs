using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Reporting.Properties;
using RazorEngine.Templating;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode( "RazorGenerator", "2.0.0.0" )]
    public class TPSObservationsReport : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden

        public TPSObservationsReport()
        {
        }

        public override void Execute()
        {
            WriteLiteral("\n\n");

            List<ITPSInstrumentSetup> instrumentSetups = ( ( IEnumerable<ITPSInstrumentSetup> ) ( ( ( Model.Parameters.ContainsKey( "Source" ) ) ? ( Model.DynamicParameters.Source ) : ( Model.Content.TPSInstrumentSetups ) ) ) ).OrderBy( s => s.DateTime ).ToList();

            WriteLiteral("\n");

            Write(Resources.TPSObservationsReport_Title);

            WriteLiteral("\n");

            Write(Include("_Header.cshtml"));

            WriteLiteral("\n");

            Write(Include("_Title.cshtml", Model.WithParameters(new { Title = Resources.TPSObservationsReport_Title })));

            WriteLiteral("\n");

            Write(Include("_Footer.cshtml"));

            WriteLiteral("\n\t");

            foreach ( var instrumentSetup in instrumentSetups )
            {
                Write(Include("_ResultsTable.cshtml", Model.WithParameters(new { InstrumentSetup = instrumentSetup, ShowHeader = false })));

                Write(Include("_TPSIssues.cshtml", Model.WithParameters(new { InstrumentSetup = instrumentSetup, UnitSettings = Model.ProjectSettings.UnitSettings })));
            }

            WriteLiteral("\n\n");
        }
    }
}
#pragma warning restore 1591
