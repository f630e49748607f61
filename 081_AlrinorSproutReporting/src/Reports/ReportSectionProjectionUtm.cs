namespace Alrinor.Sprout.Reporting.Reports {
  using Alrinor.Sprout.Data.Template;
  using Alrinor.Sprout.Dom.CoordinateSystems;
  using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
  using Alrinor.Sprout.Dom.Persistence.Settings;
  using Alrinor.Sprout.Math.Units;

  /// <summary>
  /// Class ReportSectionProjectionUtm
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
  public class ReportSectionProjectionUtm : ReportTemplateBase<ReportTemplateModel> 
{
 public override void Execute()
{
WriteLiteral("\r\n<th");
         WriteLiteral(">\r\n    ");

	ITransformationSet transformationSet = Model.DynamicParameters.TransformationSet;
	IUnitSettings settings = Model.DynamicParameters.UnitSettings;
	Utm projectionUtm = transformationSet.Projection.ProjectionParam as Utm;
	var centralMeridian = (projectionUtm.ZoneNumber - 1) * 6.0 - 177;
	var centralMeridianValue = centralMeridian.ToLongitude(AngularUnit.DecimalDegrees);

    
WriteLiteral("</th>\r\n<th");
         WriteLiteral(">\r\n    ");
WriteLiteral("</th>\r\n<th");
         WriteLiteral(">\r\n    ");
WriteLiteral("</th>\r\n");
WriteLiteral("\r\n<tr");
          WriteLiteral(">");
WriteLiteral("\r\n    <td");
             WriteLiteral(">\r\n        ");

WriteLiteral("</td>\r\n    <td");
              WriteLiteral(">");
              this.Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type);
    
WriteLiteral("</td>\r\n    <td");
              WriteLiteral(">");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type_Utm);
    
WriteLiteral("</td>\r\n</tr>\r\n");
WriteLiteral("\r\n<tr");
          WriteLiteral(">");

WriteLiteral("\r\n    <td");
              WriteLiteral(">\r\n        ");

WriteLiteral("</td>");

WriteLiteral("\r\n    <td");
              WriteLiteral(">");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_ZoneNumber);
    
WriteLiteral("</td>\r\n    <td");
              WriteLiteral(">");
this.Write(projectionUtm.ZoneNumber);
    
WriteLiteral("</td>\r\n</tr>\r\n");
WriteLiteral("<tr");

WriteLiteral(">");
              WriteLiteral("\r\n    <td");
              WriteLiteral(">\r\n        ");

WriteLiteral("</td>\r\n    <td");
             WriteLiteral(">");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_CentralMeridian);
    
WriteLiteral("</td>\r\n    <td");
              WriteLiteral(">");
this.Write(Format.AsLongitude(centralMeridianValue, settings.LatLongUnit, settings.LatLongUnitPrecision, true, true, null));
    
WriteLiteral("</td>\r\n</tr>\r\n");
WriteLiteral("\r\n<tr");
          WriteLiteral(">");
WriteLiteral("\r\n    <td");
             WriteLiteral(">\r\n        ");
WriteLiteral("</td>");

WriteLiteral("\r\n    <td");

             WriteLiteral(">");

this.Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Hemisphere);
    
WriteLiteral("</td>\r\n    <td");
              WriteLiteral(">");

this.Write(Alrinor.Sprout.Utility.ResourceProvider.GetResourceStringByType(projectionUtm.Hemisphere.ToString(), projectionUtm.Hemisphere.GetType()));
    
WriteLiteral("</td>\r\n</tr>\r\n");
}
}
}
