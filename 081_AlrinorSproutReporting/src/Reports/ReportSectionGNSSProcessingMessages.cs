#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Linq;
    
    #line 10 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"

#line default
#line hidden
    using System.Web;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingMessages : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionGNSSProcessingMessages()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

            
            #line 1 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
   IGNSSKernelResult result = Model.DynamicParameters.GetResult;
   var allErrors = result.Errors;

#line default
#line hidden
            
            #line 44 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
   
    var dateTimeFormat = Model.GNSSSettings?.DateTimeFormat ?? Sprout.Math.Units.DateTimeFormat.Default;

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 2 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
   if (allErrors == null) { return; } 

#line default
#line hidden
            
            #line 3 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
var publicMessages = allErrors.Where(e => e.IsPublic()).ToList();
   if (publicMessages.Count == 0) { return; }

#line default
#line hidden
WriteLiteral("<h4>");

            
            #line 46 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
Write(Resources.GnssProcessingReport_ProcessingMessages);

#line default
#line hidden
WriteLiteral("</h4>\r\n");

            
            #line 4 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
var errors = publicMessages.Where(e => e.IsError()).ToList();

#line default
#line hidden
            
            #line 5 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
var warnings = publicMessages.Where(e => e.IsWarning()).ToList();

#line default
#line hidden
            
            #line 6 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
var infos = publicMessages.Where(e => e.IsInfo()).ToList();

#line default
#line hidden
            
            #line 48 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
         if (errors.Count > 0)
        {

#line default
#line hidden
WriteLiteral("<h5>");

            
            #line 51 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
                   Write(Resources.GnssProcessingReport_Error);

#line default
#line hidden
WriteLiteral("</h5>\r\n");

            
            #line 58 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
                      
                        var messages = errors.Select(e => e.Description(dateTimeFormat)).ToHashSet(); 
                        foreach (var message in messages)
                        {

#line default
#line hidden
WriteLiteral("<p>");

            
            #line 61 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
                         Write(message);

#line default
#line hidden
WriteLiteral("</p>\r\n");

            
            #line 61 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
                                   
                        }
        }

#line default
#line hidden
            
            #line 69 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
         if (warnings.Count > 0)
        {

#line default
#line hidden
WriteLiteral("<h5>");

            
            #line 72 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
                   Write(Resources.GnssProcessingReport_Warning);

#line default
#line hidden
WriteLiteral("</h5>\r\n");

            
            #line 79 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
                       
                        var messages = warnings.Select(e => e.Description(dateTimeFormat)).ToHashSet(); 
                        foreach (var message in messages)
                        {

#line default
#line hidden
WriteLiteral("<p>");

            
            #line 82 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
                         Write(message);

#line default
#line hidden
WriteLiteral("</p>\r\n");

            
            #line 82 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
                                   
                        }
        }

#line default
#line hidden
            
            #line 90 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
         if (infos.Count > 0)
        {

#line default
#line hidden
WriteLiteral("<h5>");

            
            #line 93 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
                   Write(Resources.GnssProcessingReport_Info);

#line default
#line hidden
WriteLiteral("</h5>\r\n");

            
            #line 100 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
                       
                        var messages = infos.Select(e => e.Description(dateTimeFormat)).ToHashSet(); 
                        foreach (var message in messages)
                        {

#line default
#line hidden
WriteLiteral("<p>");

            
            #line 103 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
                     Write(message);

#line default
#line hidden
WriteLiteral("</p>\r\n");

            
            #line 103 "..\..\Reports\ReportSectionGNSSProcessingMessages.cshtml"
                               
                        }
        }

#line default
#line hidden
        }
        #pragma warning restore 1591
    }
}
#pragma warning restore 1591
