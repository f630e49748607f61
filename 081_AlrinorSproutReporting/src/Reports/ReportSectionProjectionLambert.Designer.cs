#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionProjectionLambert : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

#line 1 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
       
    Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet transformationSet = Model.DynamicParameters.TransformationSet;
    Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings;
    var projection = transformationSet.Projection;
    var proj = projection.ProjectionParam as Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert;

            
            #line default
            #line hidden
WriteLiteral("<div");

WriteLiteral(" id=\"ReportSectionProjection\"");

WriteLiteral(" class=\"ReportSection\"");

WriteLiteral(">\r\n");

WriteLiteral("\r\n");

WriteLiteral("    ");

WriteLiteral("<h2>");

WriteLiteral("</h2>\r\n");

WriteLiteral("    ");

WriteLiteral("<table>\r\n");

WriteLiteral("        ");

WriteLiteral("<tbody>\r\n");

WriteLiteral("            ");

WriteLiteral("<tr>\r\n");

WriteLiteral("                ");

WriteLiteral("<th>\r\n                    ");

            
            #line 13 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
               Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

WriteLiteral("</th>\r\n");

WriteLiteral("                ");

WriteLiteral("<td>\r\n                    ");

            
            #line 16 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
               Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type_Lambert);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

WriteLiteral("</td>\r\n");

WriteLiteral("            ");

WriteLiteral("</tr>\r\n");

WriteLiteral("            ");

WriteLiteral("<tr>\r\n");

WriteLiteral("                ");

WriteLiteral("<th>\r\n                    ");

            
            #line 40 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
               Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseEasting);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

WriteLiteral("</th>\r\n");

WriteLiteral("                ");

WriteLiteral("<td>\r\n");

WriteLiteral("                    ");

            
            #line 43 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
               Write(Format.AsDistance(proj.FalseE, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

WriteLiteral("</td>\r\n");

WriteLiteral("            ");

WriteLiteral("</tr>\r\n");

WriteLiteral("            ");

WriteLiteral("<tr>\r\n");

WriteLiteral("                ");

WriteLiteral("<th>\r\n                    ");

            
            #line 47 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
               Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseNorthing);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

WriteLiteral("</th>\r\n");

WriteLiteral("                ");

WriteLiteral("<td>\r\n");

WriteLiteral("                    ");

            
            #line 50 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
               Write(Format.AsDistance(proj.FalseN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

WriteLiteral("</td>\r\n");

WriteLiteral("            ");

WriteLiteral("</tr>\r\n");

WriteLiteral("            ");

WriteLiteral("<tr>\r\n");

WriteLiteral("                ");

WriteLiteral("<th>\r\n                    ");

            
            #line 20 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
               Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_LatitudeOfOrigin);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

WriteLiteral("</th>\r\n");

WriteLiteral("                ");

WriteLiteral("<td>\r\n");

WriteLiteral("                    ");

            
            #line 23 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
               Write(Format.AsLatitude(proj.Phi0, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

WriteLiteral("</td>\r\n");

WriteLiteral("            ");

WriteLiteral("</tr>\r\n");

WriteLiteral("            ");

WriteLiteral("<tr>\r\n");

WriteLiteral("                ");

WriteLiteral("<th>\r\n                    ");

            
            #line 27 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
               Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_CentralMeridian);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

WriteLiteral("</th>\r\n");

WriteLiteral("                ");

WriteLiteral("<td>\r\n");

WriteLiteral("                    ");

            
            #line 30 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
               Write(Format.AsLongitude(proj.Lambda0, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

WriteLiteral("</td>\r\n");

WriteLiteral("            ");

WriteLiteral("</tr>\r\n");

WriteLiteral("            ");

WriteLiteral("<tr>\r\n");

WriteLiteral("                ");

WriteLiteral("<th>\r\n                    ");

            
            #line 34 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
               Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_ScaleAtOrigin);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

WriteLiteral("</th>\r\n");

WriteLiteral("                ");

WriteLiteral("<td>\r\n");

WriteLiteral("                    ");

            
            #line 37 "..\..\Reports\ReportSectionProjectionLambert.cshtml"
               Write(Format.AsScaleFactor(proj.Scale));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                ");

WriteLiteral("</td>\r\n");

WriteLiteral("            ");

WriteLiteral("</tr>\r\n");

WriteLiteral("        ");

WriteLiteral("</tbody>\r\n");

WriteLiteral("    ");

WriteLiteral("</table>\r\n");

WriteLiteral("</div>\r\n");

        }
    }
}
#pragma warning restore 1591
