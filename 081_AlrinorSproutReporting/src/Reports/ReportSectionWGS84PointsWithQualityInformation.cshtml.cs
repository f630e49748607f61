namespace Alrinor.Sprout.Reporting.Reports {
    #line 1 "ReportSectionWGS84PointsWithQualityInformation.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.CodeDom.Compiler;
    
    #line 2 "ReportSectionWGS84PointsWithQualityInformation.cshtml"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    
    #line 3 "ReportSectionWGS84PointsWithQualityInformation.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    using System.Runtime.CompilerServices;
    
    #line 4 "ReportSectionWGS84PointsWithQualityInformation.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    
    #line 12 "ReportSectionWGS84PointsWithQualityInformation.cshtml"
    using Alrinor.Sprout.Math;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    using RazorEngine.Templating;
    
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionWGS84PointsWithQualityInformation : ReportTemplateBase<ReportTemplateModel> {
#line hidden

        /// <summary>Executes the compiled template.</summary>
        public override void Execute() {
            this.WriteLiteral("\r\n");

            IEnumerable<ExtendedTechnicalPoint> points = this.Model.DynamicParameters.Points as IEnumerable<ExtendedTechnicalPoint>;
            IUnitSettings units = this.Model.DynamicParameters.UnitSettings as IUnitSettings;

            this.WriteLiteral("<table>\r\n    <thead>\r\n        <tr>\r\n        <th></th>\r\n        <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_PointId);
            this.WriteLiteral("</th>\r\n        <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_PointRole);
            this.WriteLiteral("</th>\r\n        <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.WGS84Latitude);
            this.WriteLiteral(" [");
            this.Write(this.Abbreviation.ForLatitude);
            this.WriteLiteral("]</th>\r\n        <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.WGS84Longitude);
            this.WriteLiteral(" [");
            this.Write(this.Abbreviation.ForLongitude);
            this.WriteLiteral("]</th>\r\n        <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.WGS84EllipsoidalHeight);
            this.WriteLiteral(" [");
            this.Write(this.Abbreviation.ForDistance);
            this.WriteLiteral("]</th>\r\n        <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_Code);
            this.WriteLiteral("</th>\r\n        <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.Tilt);
            this.WriteLiteral(" [");
            this.Write(this.Abbreviation.ForAngle);
            this.WriteLiteral("]</th>\r\n        <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_3DQuality);
            this.WriteLiteral(" [");
            this.Write(this.Abbreviation.ForDistance);
            this.WriteLiteral("]</th>\r\n        <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_2DQuality);
            this.WriteLiteral(" [");
            this.Write(this.Abbreviation.ForDistance);
            this.WriteLiteral("]</th>\r\n        <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_1DQuality);
            this.WriteLiteral(" [");
            this.Write(this.Abbreviation.ForDistance);
            this.WriteLiteral("]</th>\r\n        <th>");
            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_DateTime);
            this.WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n");

            int rowNumber = 1;
            foreach (var point in points) {
                ITechnicalPoint tp = point.DomainObject;
                string codeName = string.Empty;
                string codeGroup = string.Empty;
                string codeDescription = string.Empty;
                string codeAttributes = string.Empty;
                var annotations = Alrinor.Sprout.Dom.TechnicalPointExtensions.Annotations(tp, ", ");

                if (this.Model.CodeLookupTable.TryGet(tp.AbstractPoint, out CodeInfo code)) {
                    codeName = code.Code.Name;
                    codeGroup = code.CodeGroup.Name;
                    codeDescription = code.Code.Description;
                    codeAttributes = Format.AsDictionary(tp.AbstractPoint.CodeInstances.First().Attributes, ": ", ", ");
                }

                this.WriteLiteral("        <tr>\r\n            <td>");
                this.Write(rowNumber++);
                this.WriteLiteral("</td>\r\n            <td>");
                this.Write(Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(tp));
                this.WriteLiteral("</td>\r\n");

                if (tp.IsTiltCompensated()) {
                    this.WriteLiteral("            <td>");
                    this.Write(Format.AsEnum(tp.PointRole));
                    this.WriteLiteral(" ");
                    this.Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_Tilted);
                    this.WriteLiteral("</td>\r\n");
                } else {
                    this.WriteLiteral("            <td>");
                    this.Write(Format.AsEnum(tp.PointRole));
                    this.WriteLiteral("</td>\r\n");
                }

                this.WriteLiteral("\r\n            <td>");
                this.Write(Format.AsLatitude(point.Position.WGS84Latitude, units.LatLongUnit, units.LatLongUnitPrecision, false, true, null));
                this.WriteLiteral("</td>\r\n            <td>");
                this.Write(Format.AsLongitude(point.Position.WGS84Longitude, units.LatLongUnit, units.LatLongUnitPrecision, false, true, null));
                this.WriteLiteral("</td>\r\n            <td>");
                this.Write(Format.AsDistance(point.Position.WGS84EllipsoidalHeight, units.DistanceUnit, units.DistanceUnitPrecision, false, null));
                this.WriteLiteral("</td>\r\n            <td>");
                this.Write(codeName);
                this.WriteLiteral("</td>\r\n            <td>");
                this.Write(Format.AsRawAngle(point.Tilt, units.AngularUnit, units.AngularUnitPrecision, false));
                this.WriteLiteral("</td>\r\n            <td>");
                this.Write(Format.AsDistance(point.Position.Quality.Quality3DWGS84EllipsoidalPosition, units.DistanceUnit, units.DistanceUnitPrecision, false, null));
                this.WriteLiteral("</td>\r\n            <td>");
                this.Write(Format.AsDistance(point.Position.Quality.Quality2DWGS84EllipsoidalPosition, units.DistanceUnit, units.DistanceUnitPrecision, false, null));
                this.WriteLiteral("</td>\r\n            <td>");
                this.Write(Format.AsDistance(point.Position.Quality.Quality1DWGS84EllipsoidalPosition, units.DistanceUnit, units.DistanceUnitPrecision, false, null));
                this.WriteLiteral("</td>\r\n            <td>");
                this.Write(Format.AsDateTime(tp.DateTime));
                this.WriteLiteral("</td>\r\n        </tr>\r\n");
            }

            this.WriteLiteral("    </tbody>\r\n</table>\r\n");
        }
    }
}
#pragma warning restore 1591
