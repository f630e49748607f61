#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCogoTraverse : ReportTemplateBase<ReportTemplateModel>
    {
        
#line hidden

        public override void Execute()
        {



WriteLiteral("\r\n");



WriteLiteral("\r\n");


     var traverseParameters = (ICogoTraverseParameter)Model.DynamicParameters.Parameters;
     var results = (IEnumerable<ICogoResult>)Model.DynamicParameters.Results;
     var source = (CogoApplicationSource)Model.DynamicParameters.Source;
     var unitSettings = (IUnitSettings)Model.ProjectSettings.UnitSettings;

      string pointId = string.Empty;

      if (results != null && results.OfType<ICogoPointResult>().Count() == 1)
      {
          pointId = string.Concat(Resources.Cogo_Point_Id, " ", results.OfType<ICogoPointResult>().First().TechnicalPoint.PointId(), " - ");
      }
      if (source == CogoApplicationSource.ComputePoints)
      {
          pointId = string.Concat(pointId, Resources.Cogo_Compute_Points_Title, " ", Resources.Cogo_Traverse_Method);
      }
      else if (source == CogoApplicationSource.Cogo)
      {
          pointId = string.Concat(pointId, Resources.Cogo_Hidden_Point, " ", Resources.Cogo_Traverse_Method);
      }


WriteLiteral("<h2>");


Write(pointId);


WriteLiteral("</h2>\r\n<h3>");


Write(Resources.Cogo_Input);


WriteLiteral("</h3>\r\n<ul>\r\n    <li>");


Write(Resources.Cogo_Method);


WriteLiteral(": ");


Write(Resources.Cogo_Traverse_Method);


WriteLiteral("</li>\r\n    <li>");


Write(Resources.Cogo_Mode);


WriteLiteral(": ");


Write(Format.AsEnum(traverseParameters.Method));


WriteLiteral("</li>\r\n    <li>");


Write(Resources.Cogo_FirstPoint);


WriteLiteral(": ");


Write(Model.EntityRepresentationProvider.GetPointRepresentation(traverseParameters.Point).Label);


WriteLiteral("</li>\r\n");


         if (traverseParameters.Method == CogoTraverseMethod.Offset)
         {

WriteLiteral("    <li>");


Write(Resources.Cogo_BacksightPoint);


WriteLiteral(": ");


Write(Model.EntityRepresentationProvider.GetPointRepresentation(traverseParameters.BacksightPoint).Label);


WriteLiteral("</li>\r\n");


         }

WriteLiteral("    <li>");


Write(Resources.Cogo_Azimuth);


WriteLiteral(": ");


Write(Format.AsAngle(traverseParameters.Angle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision));


WriteLiteral(" ");


Write(Abbreviation.ForAngle);


WriteLiteral("</li>\r\n    <li>");


Write(Resources.Cogo_Distance);


WriteLiteral(": ");


Write(Format.AsDistance(traverseParameters.Distance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));


WriteLiteral(" ");


Write(Abbreviation.ForDistance);


WriteLiteral("</li>\r\n    <li>");


Write(Resources.Cogo_Offset);


WriteLiteral(": ");


Write(Format.AsDistance(traverseParameters.Offset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));


WriteLiteral(" ");


Write(Abbreviation.ForDistance);


WriteLiteral("</li>\r\n    <li>");


Write(Resources.Cogon_DistanceType);


WriteLiteral(": ");


Write(Format.AsEnum(traverseParameters.DistanceKind));


WriteLiteral("</li>\r\n");


         if (source == CogoApplicationSource.Cogo)
         {

WriteLiteral("    <li>");


Write(Resources.Cogo_Input_Height);


WriteLiteral("\r\n        <ul>\r\n            <li>");


Write(Resources.Cogo_Method);


WriteLiteral(": ");


Write(Format.AsEnum(traverseParameters.HeightCalculationKind));


WriteLiteral("</li>\r\n");


             var heightKind = traverseParameters.HeightCalculationKind;
             if (heightKind == CogoHeightCalculationKind.OrthometricToOrthometric ||
                 heightKind == CogoHeightCalculationKind.EllipsoidalToEllipsoidal)
             {

WriteLiteral("            <li>");


Write(Resources.Cogo_FirstPoint);


WriteLiteral(": ");


Write(Model.EntityRepresentationProvider.GetPointRepresentation(traverseParameters.Point).Label);


WriteLiteral("</li>\r\n");



WriteLiteral("            <li>");


Write(Resources.Cogo_Ellipsoidal_Height_1_point);


WriteLiteral(": ");


                 var p = traverseParameters.Point as TechnicalPoint;
Write(Format.AsDistance(p.Position.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));


WriteLiteral(" ");


Write(Abbreviation.ForDistance);


WriteLiteral("</li>\r\n");



WriteLiteral("            <li>");


Write(Resources.Cogo_Height_Diff_1_point);


WriteLiteral(": ");


Write(Format.AsDistance(traverseParameters.HeightDifference1, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));


WriteLiteral(" ");


Write(Abbreviation.ForDistance);


WriteLiteral("</li>\r\n");



WriteLiteral("            <li>");


Write(Resources.Cogo_Slope_Distance);


WriteLiteral(": ");


Write(Format.AsDistance(traverseParameters.SlopeDistance1, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));


WriteLiteral(" ");


Write(Abbreviation.ForDistance);


WriteLiteral("</li>\r\n");



WriteLiteral("            <li>");


Write(Resources.Cogo_Elevation_Angle);


WriteLiteral(": ");


Write(Format.AsAngle(traverseParameters.ElevationAngle1, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision));


WriteLiteral(" ");


Write(Abbreviation.ForAngle);


WriteLiteral("</li>\r\n");


             }

WriteLiteral("        </ul>\r\n    </li>\r\n");


         }

WriteLiteral("</ul>\r\n");



WriteLiteral("<h3>");


Write(Resources.Cogo_Input_Coordinates);


WriteLiteral("</h3>\r\n");


     var points = new List<IPoint3>();
     points.Add((IPoint3)traverseParameters.Point);
     points.Add((IPoint3)traverseParameters.BacksightPoint);

WriteLiteral("\r\n");


Write(Include("Shared/_PointList", Model.WithParameters(new { Points = points.WhereNotNull() })));


WriteLiteral("\r\n<h3>");


Write(Resources.Cogo_Results);


WriteLiteral("</h3>\r\n");


Write(Include("Shared/_PointList", Model.WithParameters(new { Points = (results ?? Enumerable.Empty<ICogoResult>()).OfType<ICogoPointResult>().Select((x) => { return x.TechnicalPoint; }).WhereNotNull() })));


WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
