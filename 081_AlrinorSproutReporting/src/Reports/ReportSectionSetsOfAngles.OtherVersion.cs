using System;
using System.CodeDom.Compiler;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Reporting;

namespace Alrinor.Sprout.Reporting.Reports
{
    #line 2 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
    using Alrinor.Sprout.Extensions;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
    using Alrinor.Sprout.Dom.Tps;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
    using Alrinor.Sprout.Dom.Tps.Applications;
    
    #line default
    #line hidden
    

#line 1 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
[GeneratedCode("RazorGenerator", "2.0.0.0")]
public class ReportSectionSetsOfAngles : ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>
{
        
        
#line 1 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
public override void Execute()
{

            
            #line default
            #line hidden
            
            #line 10 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                                       var process = Model.Operations.GetActive<ITPSSetsOfAnglesApplication>().Process;

            
            #line default
            #line hidden
Write(@"
");


            #line 12 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
 if (process != null)
{
            
            #line default
            #line hidden
            
            #line 13 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
 if (process.Any(p => p.IsActive))
{
            
            #line default
            #line hidden
Write("    <b>");


            #line 15 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
  Write(Model.Operations.GetActive<TPSInstrumentSetup>().Name);

            
            #line default
            #line hidden
Write(" (");


            #line 15 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                                                             Write(Model.Operations.GetActive<TPSInstrumentSetup>().SerialNumber);

            
            #line default
            #line hidden
Write(")</b><br />\r\n    <br />\r\n    <b>");


            #line 17 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
  Write(Model.Operations.GetActive<ITPSSetsOfAnglesApplication>().Name);

            
            #line default
            #line hidden
Write(" - ");


            #line 17 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                                                                      Write(process.Count(p => p.IsActive));

            
            #line default
            #line hidden
Write(" Sets</b><br />\r\n");

Write("    <br />\r\n    <table class=\"data-table\">\r\n        <thead>\r\n            <tr>\r\n" +
"                <th></th>\r\n                <th>");


            #line 23 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
               Write(Model.Translate("reporting_label_observation_index", "Index"));

            
            #line default
            #line hidden
Write("</th>\r\n                <th>");


            #line 24 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
               Write(Model.Translate("reporting_label_direct_observation", "Direct observation", new object[] { "⟲" }));

            
            #line default
            #line hidden
Write("</th>\r\n                <th>");


            #line 25 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
               Write(Model.Translate("reporting_label_reverse_observation", "Reverse observation", new object[] { "⟳" }));

            
            #line default
            #line hidden
Write("</th>\r\n                <th>");


            #line 26 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
               Write(Model.Translate("reporting_label_distribution_observation", "Distribution observation", new object[] { "Δ⟳" }));

            
            #line default
            #line hidden
Write("</th>\r\n                <th>");


            #line 27 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
               Write(Model.Translate("reporting_label_observation_mean", "Mean"));

            
            #line default
            #line hidden
Write("</th>\r\n                <th>");


            #line 28 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
               Write(Model.Translate("reporting_label_observation_std", "Std (ISO 17123-3)"));

            
            #line default
            #line hidden
Write("</th>\r\n                <th>");


            #line 29 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
               Write(Model.Translate("reporting_label_observation_time", "Time"));

            
            #line default
            #line hidden
Write("</th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n");


            #line 32 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
               

                
            
            #line default
            #line hidden
            
            #line 34 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                 foreach (var obs in from o in process where o.IsActive select o)
        {

            
            #line default
            #line hidden
Write("            <tr>\r\n                <td colspan=\"8\">");


            #line 37 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                           Write(Model.Translate(obs.Label));

            
            #line default
            #line hidden
Write("</td>\r\n            </tr>\r\n");


            #line 39 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
             foreach (var h in from o in obs.Horizontals select o)
            {
                // Direct observation.

            
            #line default
            #line hidden
Write("                <tr>\r\n                    <td><b>");


            #line 43 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                      Write(h.Label);

            
            #line default
            #line hidden
Write("</b></td>\r\n                    <td></td>\r\n                    <td>");


            #line 45 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                   Write(FormatAngle(h.Direct.ReduceHorizontalAngle));

            
            #line default
            #line hidden
Write("</td>\r\n                    <td></td>\r\n                    <td></td>\r\n            " +
"        <td></td>\r\n                    <td></td>\r\n                    <td>");


            #line 49 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                   Write(FormatTime(h.Direct.Timestamp));

            
            #line default
            #line hidden
Write("</td>\r\n                </tr>\r\n");


            #line 51 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"

                // Reverse observation.

            
            #line default
            #line hidden
Write("                <tr>\r\n                    <td><b>");


            #line 54 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                      Write(h.Label);

            
            #line default
            #line hidden
Write("</b></td>\r\n                    <td></td>\r\n                    <td></td>\r\n            " +
"        <td>");


            #line 57 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                   Write(FormatAngle(h.Reverse.ReduceHorizontalAngle));

            
            #line default
            #line hidden
Write("</td>\r\n                    <td></td>\r\n                    <td></td>\r\n            " +
"        <td></td>\r\n                    <td>");


            #line 60 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                   Write(FormatTime(h.Reverse.Timestamp));

            
            #line default
            #line hidden
Write("</td>\r\n                </tr>\r\n");


            #line 62 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"

                // Distribute observation.

            
            #line default
            #line hidden
Write("                <tr>\r\n                    <td><b>");


            #line 65 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                      Write(h.Label);

            
            #line default
            #line hidden
Write("</b></td>\r\n                    <td></td>\r\n                    <td></td>\r\n            " +
"        <td></td>\r\n                    <td>");


            #line 68 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                   Write(FormatAngle(h.Distribution.ReduceHorizontalAngle));

            
            #line default
            #line hidden
Write("</td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td>");


            #line 70 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                   Write(FormatTime(h.Distribution.Timestamp));

            
            #line default
            #line hidden
Write("</td>\r\n                </tr>\r\n");


            #line 72 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"

                // Mean observation.

            
            #line default
            #line hidden
Write("                <tr>\r\n                    <td><b>");


            #line 75 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                      Write(h.Label);

            
            #line default
            #line hidden
Write("</b></td>\r\n                    <td></td>\r\n                    <td></td>\r\n            " +
"        <td></td>\r\n                    <td></td>\r\n                    <td>");


            #line 78 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                   Write(FormatAngle(h.Mean.ReduceHorizontalAngle));

            
            #line default
            #line hidden
Write("</td>\r\n                    <td>");


            #line 79 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                   Write(FormatAngleInSeconds(h.Std));

            
            #line default
            #line hidden
Write("</td>\r\n                    <td>");


            #line 80 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                   Write(FormatTime(h.Mean.Timestamp));

            
            #line default
            #line hidden
Write("</td>\r\n                </tr>\r\n");


            #line 82 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                // Summary observation.

            
            #line default
            #line hidden
Write("                <tr>\r\n                    <td colspan=\"5\"></td>\r\n                    " +
"<td colspan=\"2\">");


            #line 85 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                               Write(Model.Translate("reporting_label_observation_accuracy", "Accuracy"));

            
            #line default
            #line hidden
Write("</td>\r\n                    <td>");


            #line 86 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
                   Write(FormatAngleInSeconds(h.Accuracy));

            
            #line default
            #line hidden
Write("</td>\r\n                </tr>\r\n");


            #line 88 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
            }
        }

            
            #line default
            #line hidden
Write("        </tbody>\r\n    </table>\r\n");


            #line 91 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
    
    
}
else
{
            
            #line default
            #line hidden
Write("<h3>");


            #line 94 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
     Write(Model.Translate("reporting_label_no_observations", "No observations"));

            
            #line default
            #line hidden
Write("</h3>\r\n");


            #line 96 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
}

            
            #line default
            #line hidden
Write("<br />\r\n");


            #line 99 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
}
else
{
            
            #line default
            #line hidden
Write("<h3>");


            #line 102 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
 Write(Model.Translate("reporting_label_no_observations", "No observations"));

            
            #line default
            #line hidden
Write("</h3>\r\n");


            #line 104 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
}

            
            #line default
            #line hidden
            
            #line 105 "..\..\Reporting\Reports\ReportSectionSetsOfAngles.cshtml"
}

#line default
#line hidden
}
}
