namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using Alrinor.Sprout.Dom;
    
    
    /// <summary>
    /// Class representing a Razor template.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLevelMeasureApplication : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden
        /// <summary>
        /// Executes the compiled template.
        /// </summary>
        public override void Execute()
        {
WriteLiteral(Alrinor.Sprout.Reporting.Properties.Resources.ReportPage);

            
            #line 3 "Reports/ReportSectionLevelMeasureApplication.cshtml"
 
    var application = Model.DynamicParameters.LevelMeasureApplication as Alrinor.Sprout.Dom.Level.Applications.ILevelMeasureApplication;
    var settings = (Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings)Model.ProjectSettings.UnitSettings;

            
            #line default
            #line hidden
WriteLiteral("    <head>\r\n        <title>");

            
            #line 7 "Reports/ReportSectionLevelMeasureApplication.cshtml"
          Write(Alrinor.Sprout.Reporting.Properties.Resources.LevelReport_LevelMeasureApplication_Title);

            
            #line default
            #line hidden
WriteLiteral("</title>\r\n    </head>\r\n    <body>\r\n        <div id=\"page\">\r\n            <div class" +
"=\"first\">\r\n                <h1>");

            
            #line 12 "Reports/ReportSectionLevelMeasureApplication.cshtml"
               Write(application.Name);

            
            #line default
            #line hidden
WriteLiteral("</h1>\r\n            </div>\r\n            <div class=\"section\">\r\n                    <t" +
"able class=\"data finish\">\r\n                        <tbody>\r\n                            <tr>\r\n" +
"                                <td>");

            
            #line 19 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                           Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_DateTime);

            
            #line default
            #line hidden
WriteLiteral(" </td>\r\n                                <td>");

            
            #line 20 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                           Write(application.DateTime);

            
            #line default
            #line hidden
WriteLiteral(" </td>\r\n                            </tr>\r\n                            <tr>\r\n     " +
"                           <td>");

            
            #line 23 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                           Write(Alrinor.Sprout.Reporting.Properties.Resources.ReportLevel_Observations);

            
            #line default
            #line hidden
WriteLiteral(" </td>\r\n                                <td>");

            
            #line 24 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                           Write(application.Measurements.Count);

            
            #line default
            #line hidden
WriteLiteral(" </td>\r\n                            </tr>\r\n                        </tbody>\r\n       " +
"             </table>\r\n                    <h2>");

            
            #line 28 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                   Write(Alrinor.Sprout.Reporting.Properties.Resources.LevelReport_Section_BookingSheet);

            
            #line default
            #line hidden
WriteLiteral(@"</h2>
                    <table id=""table1"" class=""data finish"">
                        <colgroup>
                            <col />
                            <col />
                            <col />
                            <col />
                        </colgroup>
                        <thead>
                            <tr class=""head"">
                                <th class=""start"">");

            
            #line 38 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                                              Write(Alrinor.Sprout.Reporting.Properties.Resources.LevelReport_Header_PointId);

            
            #line default
            #line hidden
WriteLiteral(" </th>\r\n                                <th>");

            
            #line 39 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Alrinor.Sprout.Reporting.Properties.Resources.LevelReport_Header_Type);

            
            #line default
            #line hidden
WriteLiteral(" </th>\r\n                                <th>");

            
            #line 40 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Alrinor.Sprout.Reporting.Properties.Resources.LevelReport_Header_Intermediate);

            
            #line default
            #line hidden
WriteLiteral(" [");

            
            #line 40 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
WriteLiteral("] </th>\r\n                                <th>");

            
            #line 41 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Alrinor.Sprout.Reporting.Properties.Resources.LevelReport_Header_Distance);

            
            #line default
            #line hidden
WriteLiteral(" [");

            
            #line 41 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
WriteLiteral("] </th>\r\n                                <th>");

            
            #line 42 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Alrinor.Sprout.Reporting.Properties.Resources.LevelReport_Header_Height);

            
            #line default
            #line hidden
WriteLiteral(" [");

            
            #line 42 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
WriteLiteral("] </th>\r\n                                <th>");

            
            #line 43 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Alrinor.Sprout.Reporting.Properties.Resources.LevelReport_Header_DateTime);

            
            #line default
            #line hidden
WriteLiteral(" </th>\r\n                            </tr>\r\n                        </thead>\r\n       " +
"                 <tbody>\r\n");

            
            #line 46 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                       
            foreach (var measurement in application.Measurements)
            {
                var targetPoint = measurement.TargetTechnicalPoint();
                var targetHeight = double.NaN; 
                if (targetPoint != null && targetPoint.Position != null)
                {
                    targetHeight = targetPoint.Position.Z;
                }

            
            #line default
            #line hidden
WriteLiteral("                                <tr>\r\n                                <td>");

            
            #line 56 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(measurement.TargetPointId());

            
            #line default
            #line hidden
WriteLiteral(" </td>\r\n                                <td>");

            
            #line 57 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Format.AsEnum(measurement.Kind));

            
            #line default
            #line hidden
WriteLiteral(" </td>\r\n                                <td>");

            
            #line 58 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Format.AsDistance(measurement.StaffReading, settings.DistanceUnit, settings.DistanceUnitPrecision, false, null));

            
            #line default
            #line hidden
WriteLiteral(" </td>\r\n                                <td>");

            
            #line 59 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Format.AsDistance(measurement.HorizontalDistance, settings.DistanceUnit, settings.DistanceUnitPrecision, false, null));

            
            #line default
            #line hidden
WriteLiteral(" </td>\r\n                                <td>");

            
            #line 60 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Format.AsDistance(targetHeight, settings.DistanceUnit, settings.DistanceUnitPrecision, false, null));

            
            #line default
            #line hidden
WriteLiteral(" </td>\r\n                                <td>");

            
            #line 61 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                               Write(Format.AsDateTime(measurement.DateTime));

            
            #line default
            #line hidden
WriteLiteral(" </td>\r\n                                </tr>\r\n");

            
            #line 63 "Reports/ReportSectionLevelMeasureApplication.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                         </tbody>\r\n                    </table>\r\n            </" +
"div>\r\n        </div>\r\n    </body>\r\n</html>\r\n");

        }
    }
}
#pragma warning restore 1591
