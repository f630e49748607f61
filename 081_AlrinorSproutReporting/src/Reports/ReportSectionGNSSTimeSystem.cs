#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "reports/Alrinor.Sprout.Reporting/Reports/ReportSectionGNSSTimeSystem.cshtml"
using System;

#line default
#line hidden
    using Alrinor.Sprout.Data.Template;
    using RazorEngine.Templating;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSTimeSystem : ReportTemplateBase<ReportTemplateModel> {
#line hidden

        public override void Execute()
        {
            WriteLiteral("\r\n");
            
            #line 18 "..\..\Reports\ReportSectionGNSSTimeSystem.cshtml"
  
Alrinor.Sprout.Math.Units.DateTimeFormat dateTimeFormat = this.Model.GNSSSettings?.DateTimeFormat ?? Alrinor.Sprout.Math.Units.DateTimeFormat.Default;

string timeFormat;

if (dateTimeFormat.Precision == 0)
    timeFormat = "hh:mm:ss";
else if (dateTimeFormat.Precision == 1)
    timeFormat = "hh:mm:ss.s";
else
    timeFormat = "hh:mm:ss.ss";

string timeSystem = Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(dateTimeFormat.TimeSystemKind);
string leapSeconds = this.Format.GetLeapSeconds(((dynamic)this.Model.DynamicParameters).TimeOfValidity as DateTime?);


#line default
#line hidden
            WriteLiteral("h5    ");
            
            #line 42 "..\..\Reports\ReportSectionGNSSTimeSystem.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_TimeSettings);

#line default
#line hidden
            WriteLiteral("\r\n\r\ntable.gnssTimeSystem\r\n    tr\r\n        td width=\"20%\" ");
            
            #line 45 "..\..\Reports\ReportSectionGNSSTimeSystem.cshtml"
                      Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_TimeFormat);

#line default
#line hidden
            WriteLiteral("\r\n        td width=\"80%\" ");
            
            #line 46 "..\..\Reports\ReportSectionGNSSTimeSystem.cshtml"
                   Write(timeFormat);

#line default
#line hidden
            WriteLiteral("\r\n    tr\r\n        td ");
            
            #line 51 "..\..\Reports\ReportSectionGNSSTimeSystem.cshtml"
      Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_TimeSystem);

#line default
#line hidden
            WriteLiteral("\r\n        td width=\"80%\" ");
            
            #line 52 "..\..\Reports\ReportSectionGNSSTimeSystem.cshtml"
       Write(timeSystem);

#line default
#line hidden
            WriteLiteral("\r\n    tr\r\n        td ");
            
            #line 60 "..\..\Reports\ReportSectionGNSSTimeSystem.cshtml"
           Write(Alrinor.Sprout.Reporting.Properties.Resources.GnssProcessingReport_LeapSeconds);

#line default
#line hidden
            WriteLiteral("\r\n        td width=\"80%\" ");
            
            #line 63 "..\..\Reports\ReportSectionGNSSTimeSystem.cshtml"
           Write(leapSeconds);

#line default
#line hidden
            WriteLiteral("\r\n\r\n");
        }
    }
}
#pragma warning restore 1591
