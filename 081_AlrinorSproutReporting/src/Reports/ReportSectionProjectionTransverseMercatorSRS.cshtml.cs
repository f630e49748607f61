#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionProjectionTransverseMercatorSRS : ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>
    {
#line hidden
        
        public override void Execute()
        {
            
            #line 3 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
  
    
    //Get the projection
    Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet transformationSet = ((dynamic)Model.DynamicParameters).TransformationSet;

    Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection projection = (Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection)transformationSet.Projection;

    //Output types
    Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercatorSRS obj = projection.ProjectionParam as Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercatorSRS;
    
    //... and the units
    Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings unitSettings = ((dynamic)Model.DynamicParameters).UnitSettings;

#line default
#line hidden

WriteLiteral("\r\n<h2>");


            
            #line 20 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
Write(string.Format("{0} - {1}", Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Section_Projection, projection.Name));

#line default
#line hidden
WriteLiteral("</h2>\r\n\r\n<table>\r\n    <tr>\r\n        <th>");


            
            #line 23 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type);

#line default
#line hidden
WriteLiteral("</th>\r\n        <td>");


            
            #line 24 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type_TransverseMercatorSRS);

#line default
#line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");


            
            #line 27 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseEasting);

#line default
#line hidden
WriteLiteral("</th>\r\n        <td>");


            
            #line 28 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Format.AsDistance(obj.FalseE, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

#line default
#line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");


            
            #line 31 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseNorthing);

#line default
#line hidden
WriteLiteral("</th>\r\n        <td>");


            
            #line 32 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Format.AsDistance(obj.FalseN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

#line default
#line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");


            
            #line 35 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_LatitudeOfOrigin);

#line default
#line hidden
WriteLiteral("</th>\r\n        <td>");


            
            #line 36 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Format.AsLatitude(obj.Phi0, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true));

#line default
#line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");


            
            #line 39 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_CentralMeridian);

#line default
#line hidden
WriteLiteral("</th>\r\n        <td>");


            
            #line 40 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Format.AsLongitude(obj.Lambda0, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true));

#line default
#line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");


            
            #line 43 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_ScaleAtOrigin);

#line default
#line hidden
WriteLiteral("</th>\r\n        <td>");


            
            #line 44 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Format.AsScaleFactor(obj.Scale));

#line default
#line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");


            
            #line 47 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_ZoneWidth);

#line default
#line hidden
WriteLiteral("</th>\r\n        <td>");


            
            #line 48 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Format.AsLongitude(obj.ZoneWidth, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, false));

#line default
#line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");


            
            #line 51 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_DeltaEasting);

#line default
#line hidden
WriteLiteral("</th>\r\n        <td>");


            
            #line 52 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Format.AsDistance(((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)obj.ShiftRotateScale).Shift.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

#line default
#line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");


            
            #line 55 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_DeltaNorthing);

#line default
#line hidden
WriteLiteral("</th>\r\n        <td>");


            
            #line 56 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Format.AsDistance(((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)obj.ShiftRotateScale).Shift.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

#line default
#line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");


            
            #line 59 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Scale);

#line default
#line hidden
WriteLiteral("</th>\r\n        <td>");


            
            #line 60 "..\..\Reports\ReportSectionProjectionTransverseMercatorSRS.cshtml"
       Write(Format.AsScaleFactor(((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D)obj.ShiftRotateScale).Scale));

#line default
#line hidden
WriteLiteral("</td>\r\n    </tr>\r\n</table>");


        }
    }
}
#pragma warning restore 1591
