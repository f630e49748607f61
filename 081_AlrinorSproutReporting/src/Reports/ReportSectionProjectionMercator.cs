namespace Alrinor.Sprout.Reporting.Reports {
    using System;
    using System.Web;
    using System.Web.WebPages;
    using RazorEngine.Templating;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionProjectionMercator : ReportTemplateBase<ReportTemplateModel> {
        public ReportSectionProjectionMercator() {
        }
        
        public override void Execute() {
            this.WriteLiteral("<br />");
            this.WriteLiteral("<table>");
            this.WriteLiteral("<tr>");
            this.WriteLiteral("<th>");
            Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet transformationSet;
            transformationSet = this.Model.DynamicParameters.TransformationSet;
            Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings settings;
            settings = this.Model.DynamicParameters.UnitSettings;
            Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator mercator;
            Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection projection;
            projection = transformationSet.Projection;
            mercator = (projection.ProjectionParam as Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator);
            this.Write(string.Format("{0} <{1}>", Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Section_Projection, projection.Name));
            this.WriteLiteral("</th>");
            this.WriteLiteral("</tr>");
            this.WriteLiteral("<tr>");
            this.WriteLiteral("<td>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type);
            this.WriteLiteral("</td>");
            this.WriteLiteral("<td>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_Type_Mercator);
            this.WriteLiteral("</td>");
            this.WriteLiteral("</tr>");
            this.WriteLiteral("<tr>");
            this.WriteLiteral("<td>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseEasting);
            this.WriteLiteral("</td>");
            this.WriteLiteral("<td>");
            this.Write(this.Format.AsDistance(mercator.FalseE, settings.DistanceUnit, settings.DistanceUnitPrecision, true, ((Alrinor.Sprout.Math.MathNumberFormat)(null))));
            this.WriteLiteral("</td>");
            this.WriteLiteral("</tr>");
            this.WriteLiteral("<tr>");
            this.WriteLiteral("<td>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_FalseNorthing);
            this.WriteLiteral("</td>");
            this.WriteLiteral("<td>");
            this.Write(this.Format.AsDistance(mercator.FalseN, settings.DistanceUnit, settings.DistanceUnitPrecision, true, ((Alrinor.Sprout.Math.MathNumberFormat)(null))));
            this.WriteLiteral("</td>");
            this.WriteLiteral("</tr>");
            this.WriteLiteral("<tr>");
            this.WriteLiteral("<td>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Projection_CentralMeridian);
            this.WriteLiteral("</td>");
            this.WriteLiteral("<td>");
            this.Write(this.Format.AsLongitude(mercator.Lambda0, settings.LatLongUnit, settings.LatLongUnitPrecision, true, true, null));
            this.WriteLiteral("</td>");
            this.WriteLiteral("</tr>");
            this.WriteLiteral("</table>");
        }
    }
}
