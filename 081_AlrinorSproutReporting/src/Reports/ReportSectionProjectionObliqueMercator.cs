namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "ReportSectionProjectionObliqueMercator.cshtml"
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Persistence.Settings;
  using Alrinor.Sprout.Dom.CoordinateSystems;
  using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Data.Template;
  using Alrinor.Sprout.Reporting.Properties;
  using ResourceProvider = Alrinor.Sprout.Utility.ResourceProvider   ;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionProjectionObliqueMercator : ReportTemplateBase<ReportTemplateModel>
    {

        #line 8 "ReportSectionProjectionObliqueMercator.cshtml"
 
  public override void Execute()
  {
    ITransformationSet transformationSet = this.Model.DynamicParameters.TransformationSet;
    IUnitSettings unitSettings = this.Model.DynamicParameters.UnitSettings;
    IProjection iprojection = transformationSet.Projection;
    ObliqueMercator obliqueMercator = iprojection.ProjectionParam as ObliqueMercator;
    
    #line default
    #line hidden
WriteLiteral("\r\n<table w-report-section-header=\"\">\r\n  <tr w-report-section-title=\"\">\r\n    <td>");

            
            #line 20 "ReportSectionProjectionObliqueMercator.cshtml"
    Write(string.Format(Resources.Item_Text, Properties.Resources.CoordinateSystemsReport_Section_Projection, iprojection.Name));

            
            #line default
            #line hidden
WriteLiteral("\r\n  </tr>\r\n  <tbody w-report-section-body=\"\">\r\n    <tr>\r\n      <th w-report-item-title=\"\">");

            
            #line 24 "ReportSectionProjectionObliqueMercator.cshtml"
                           Write(Properties.Resources.CoordinateSystemsReport_Projection_Type);

            
            #line default
            #line hidden
WriteLiteral("\r\n      <td w-report-item-value=\"\">");

            
            #line 25 "ReportSectionProjectionObliqueMercator.cshtml"
                             Write(Properties.Resources.CoordinateSystemsReport_Projection_Type_ObliqueMercator);

            
            #line default
            #line hidden
WriteLiteral("\r\n    <tr>\r\n      <th w-report-item-title=\"\">");

            
            #line 30 "ReportSectionProjectionObliqueMercator.cshtml"
                           Write(Properties.Resources.CoordinateSystemsReport_Projection_FalseEasting);

            
            #line default
            #line hidden
WriteLiteral("\r\n      <td w-report-item-value=\"\">");

            
            #line 31 "ReportSectionProjectionObliqueMercator.cshtml"
                             Write(Format.AsDistance(obliqueMercator.FalseE, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <tr>\r\n      <th w-report-item-title=\"\">");

            
            #line 33 "ReportSectionProjectionObliqueMercator.cshtml"
                           Write(Properties.Resources.CoordinateSystemsReport_Projection_FalseNorthing);

            
            #line default
            #line hidden
WriteLiteral("\r\n      <td w-report-item-value=\"\">");

            
            #line 34 "ReportSectionProjectionObliqueMercator.cshtml"
                             Write(Format.AsDistance(obliqueMercator.FalseN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <tr>\r\n      <th w-report-item-title=\"\">");

            
            #line 36 "ReportSectionProjectionObliqueMercator.cshtml"
                           Write(Properties.Resources.CoordinateSystemsReport_Projection_LatitudeOfOrigin);

            
            #line default
            #line hidden
WriteLiteral("\r\n      <td w-report-item-value=\"\">");

            
            #line 37 "ReportSectionProjectionObliqueMercator.cshtml"
                             Write(Format.AsLatitude(obliqueMercator.Phi0, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <tr>\r\n      <th w-report-item-title=\"\">");

            
            #line 39 "ReportSectionProjectionObliqueMercator.cshtml"
                           Write(Properties.Resources.CoordinateSystemsReport_Projection_CentralMeridian);

            
            #line default
            #line hidden
WriteLiteral("\r\n      <td w-report-item-value=\"\">");

            
            #line 40 "ReportSectionProjectionObliqueMercator.cshtml"
                             Write(Format.AsLongitude(obliqueMercator.Lambda0, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <tr>\r\n      <th w-report-item-title=\"\">");

            
            #line 42 "ReportSectionProjectionObliqueMercator.cshtml"
                           Write(Properties.Resources.CoordinateSystemsReport_Projection_ScaleAtOrigin);

            
            #line default
            #line hidden
WriteLiteral("\r\n      <td w-report-item-value=\"\">");

            
            #line 43 "ReportSectionProjectionObliqueMercator.cshtml"
                             Write(Format.AsScaleFactor(obliqueMercator.Scale));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <tr>\r\n      <th w-report-item-title=\"\">");

            
            #line 45 "ReportSectionProjectionObliqueMercator.cshtml"
                           Write(Properties.Resources.CoordinateSystemsReport_Projection_Angle);

            
            #line default
            #line hidden
WriteLiteral("\r\n      <td w-report-item-value=\"\">");

            
            #line 46 "ReportSectionProjectionObliqueMercator.cshtml"
                             Write(Format.AsAngle(obliqueMercator.Angle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <tr>\r\n      <th w-report-item-title=\"\">");

            
            #line 48 "ReportSectionProjectionObliqueMercator.cshtml"
                           Write(Properties.Resources.CoordinateSystemsReport_Projection_AngleKind);

            
            #line default
            #line hidden
WriteLiteral("\r\n      <td w-report-item-value=\"\">");

            
            #line 49 "ReportSectionProjectionObliqueMercator.cshtml"
                             Write(ResourceProvider.GetResourceStringByType(obliqueMercator.AngleKind.ToString(),obliqueMercator.AngleKind.GetType()));

            
            #line default
            #line hidden
WriteLiteral("\r\n  </tbody>\r\n</table>\r\n");

        }
    }
}
#pragma warning restore 1591
