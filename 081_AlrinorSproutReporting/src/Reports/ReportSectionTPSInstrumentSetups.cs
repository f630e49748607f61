#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq;
    using RazorEngine.Templating;
    using RazorEngine;
    using RazorEngine.Text;
    using System.Collections;
    using Alrinor.Sprout.Dom.Tps;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTPSInstrumentSetups : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral(" ");

            
            #line 3 "E:\SpheroidWorkspace\buildjenkins\workspace\Alrinor_Sprout_Releases_5.4.1_YJjnTidw\SprOut_DataManagement\source\dataprocessing\Alrinor.Sprout.Reporting\TemplatesStore\ReportSectionTPSInstrumentSetups.cshtml"
IEnumerable<ITPSInstrumentSetup> instruments;

// Use the dynamic parameter if it is available, otherwise the persisted list of instruments
if (Model.Parameters.ContainsKey("TPSInstrumentSetups"))
    instruments = Model.DynamicParameters.TPSInstrumentSetups;
else
    instruments = Model.Content.TPSInstrumentSetups;

var orderedTPSInstrumentSetups = instruments.OrderBy(s => s.DateTime).ToList();

            
            #line default
            #line hidden
WriteLiteral("\n");

            
            #line 10 "E:\SpheroidWorkspace\buildjenkins\workspace\Alrinor_Sprout_Releases_5.4.1_YJjnTidw\SprOut_DataManagement\source\dataprocessing\Alrinor.Sprout.Reporting\TemplatesStore\ReportSectionTPSInstrumentSetups.cshtml"
 foreach (var instrument in orderedTPSInstrumentSetups)
{

            
            #line default
            #line hidden
            
            #line 12 "E:\SpheroidWorkspace\buildjenkins\workspace\Alrinor_Sprout_Releases_5.4.1_YJjnTidw\SprOut_DataManagement\source\dataprocessing\Alrinor.Sprout.Reporting\TemplatesStore\ReportSectionTPSInstrumentSetups.cshtml"
         Write(Include("InstrumentHeaderBlock.cshtml", Model.WithParameters(new {TPSInstrumentSetup = instrument})));

            
            #line default
            #line hidden
            
            #line 13 "E:\SpheroidWorkspace\buildjenkins\workspace\Alrinor_Sprout_Releases_5.4.1_YJjnTidw\SprOut_DataManagement\source\dataprocessing\Alrinor.Sprout.Reporting\TemplatesStore\ReportSectionTPSInstrumentSetups.cshtml"
               
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
