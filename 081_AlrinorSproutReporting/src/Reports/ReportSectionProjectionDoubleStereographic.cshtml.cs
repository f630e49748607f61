using RazorEngine.Templating;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Data.Template;
        
    #line 1 "Reports/ReportSectionProjection.DoublePole.cshtml"
    
    #line default
    
    #line 2 "Reports/ReportSectionProjection.DoublePole.cshtml"
    
    #line default
    
    #line 3 "Reports/ReportSectionProjection.DoublePole.cshtml"
    using Alrinor.Sprout.Math.Units;
    
    #line default
    
    #line 4 "Reports/ReportSectionProjection.DoublePole.cshtml"
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    
    #line default
    
    #line 5 "Reports/ReportSectionProjection.DoublePole.cshtml"
    using Alrinor.Sprout.Dom.Persistence.Settings;
    
    #line default
    
    #line 6 "Reports/ReportSectionProjection.DoublePole.cshtml"
    
    #line default
    
    #line 7 "Reports/ReportSectionProjection.DoublePole.cshtml"
    using Alrinor.Sprout.Reporting.Reports;
    
    #line default
    
    #line 8 "Reports/ReportSectionProjection.DoublePole.cshtml"

    #line default
    #line hidden

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionProjectionDoubleStereographic : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

            
            #line 9 "Reports/ReportSectionProjection.DoublePole.cshtml"
  
    ITransformationSet tranSet = Model.DynamicParameters.TransformationSet;
    IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings;
    var projection = (IProjection)tranSet.Projection;
    var doubleStereographic = projection.ProjectionParam as DoubleStereographic;
    var sectionTitle = string.Format("{0} ({1})", Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Section_Projection, projection.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n<p/>\r\n<p>\r\n    <table cellspacing=\"0\" cellpadding=\"2\" class=\"svyTableReport\">\r\n   " +
"     <colgroup>\r\n\t        <col width=\"25%\"/>\r\n            <col width=\"45%\" />\r\n " +
"           <col width=\"30%\" />\r\n        </colgroup>\r\n\r\n        <tr>\r\n        " +
"    <th colspan=\"3\" class=\"f-level-1\">");

            
            #line 36 "Reports/ReportSectionProjection.DoublePole.cshtml"
                                    Write(sectionTitle);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        </tr>\r\n        <tr>\r\n            <th>");

            
            #line 40 "Reports/ReportSectionProjection.DoublePole.cshtml"
           Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("            <td class=\"sv_ColumnSpanContent\" colspan=\"2\">");

            
            #line 42 "Reports/ReportSectionProjection.DoublePole.cshtml"
                                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type_DoubleStereographic);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <th>");

            
            #line 45 "Reports/ReportSectionProjection.DoublePole.cshtml"
           Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseEasting);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("            <td class=\"sv_ColumnSpanContent\" colspan=\"2\">");

            
            #line 47 "Reports/ReportSectionProjection.DoublePole.cshtml"
                                                     Write(Format.AsDistance(doubleStereographic.FalseE, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <th>");

            
            #line 50 "Reports/ReportSectionProjection.DoublePole.cshtml"
           Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseNorthing);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("            <td class=\"sv_ColumnSpanContent\" colspan=\"2\">");

            
            #line 52 "Reports/ReportSectionProjection.DoublePole.cshtml"
                                                     Write(Format.AsDistance(doubleStereographic.FalseN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <th>");

            
            #line 55 "Reports/ReportSectionProjection.DoublePole.cshtml"
            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_LatitudeOfOrigin);;

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("            <td class=\"sv_ColumnSpanContent\" colspan=\"2\">");

            
            #line 57 "Reports/ReportSectionProjection.DoublePole.cshtml"
                                                     Write(Format.AsLatitude(doubleStereographic.Phi0, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <th>");

            
            #line 60 "Reports/ReportSectionProjection.DoublePole.cshtml"
           Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_CentralMeridian);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("            <td class=\"sv_ColumnSpanContent\" colspan=\"2\">");

            
            #line 62 "Reports/ReportSectionProjection.DoublePole.cshtml"
                                                     Write(Format.AsLongitude(doubleStereographic.Lambda0, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true,true));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <th>");

            
            #line 65 "Reports/ReportSectionProjection.DoublePole.cshtml"
            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_ScaleAtOrigin);;

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("            <td class=\"sv_ColumnSpanContent\" colspan=\"2\">");

            
            #line 67 "Reports/ReportSectionProjection.DoublePole.cshtml"
                                                     Write(Format.AsScaleFactor(doubleStereographic.Scale));

            
            #line default
            #line hidden
WriteLiteral(" </td>\r\n        </tr>\r\n    </table>\r\n</p>\r\n");

        }
#pragma warning restore 1591
    }
}
