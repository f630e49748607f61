namespace Alrinor.Sprout.Reporting.Reports
{
    using Dom;
    using Dom.Coding;
    using Dom.Extended;
    using Dom.Persistence.Settings;
    using Properties;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Workspace.Project;

    [GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLocalGridPointsWithQualityInformation : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            IEnumerable<ExtendedTechnicalPoint> points;
            IUnitSettings settings;
            int cnt;

            WriteLiteral("\r\n");

            points = Model.DynamicParameters.Points as IEnumerable<ExtendedTechnicalPoint>;
            settings = Model.DynamicParameters.UnitSettings as IUnitSettings;

            WriteLiteral("<table class=\"block\">\r\n    <thead>\r\n        <tr>\r\n            <th>#</th>\r\n            <th>");
            Write(Resources.PointsReport_PointId);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.PointsReport_PointRole);
            WriteLiteral("</th>\r\n            <th>");
            Write((Model.OrdinateProvider as OrdinateProvider).FirstHeader);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n            <th>");
            Write((Model.OrdinateProvider as OrdinateProvider).SecondHeader);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n            <th>");
            Write(Resources.ReportSection_OrthometricHeight);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n            <th>");
            Write(Resources.EllipsoidalHeight);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n            <th>");
            Write(Resources.PointsReport_Code);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.Tilt);
            WriteLiteral(" [");
            Write(Abbreviation.ForAngle);
            WriteLiteral("]</th>\r\n            <th>");
            Write(Resources.PointsReport_3DQuality);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n            <th>");
            Write(Resources.PointsReport_2DQuality);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n            <th>");
            Write(Resources.PointsReport_1DQuality);
            WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            WriteLiteral("]</th>\r\n            <th>");
            Write(Resources.PointsReport_DateTime);
            WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n");

            cnt = 1;
            foreach (ExtendedTechnicalPoint point in points)
            {
                var p = (ITechnicalPoint)point.DomainObject;
                var i = string.Empty;

                if (Model.CodeLookupTable.TryGet(p.AbstractPoint, out CodeInfo code))
                {
                    i = code.Code.Name;
                }

                WriteLiteral("            <tr>\r\n                <td>");
                Write(cnt++);
                WriteLiteral("</td>\r\n                <td>");
                Write(p.PointId());
                WriteLiteral("</td>\r\n");

                if (p.IsTiltCompensated())
                {
                    WriteLiteral("                <td>");
                    Write(Format.AsEnum(p.PointRole));
                    WriteLiteral(", ");
                    Write(Resources.PointsReport_Tilted);
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("                <td>");
                    Write(Format.AsEnum(p.PointRole));
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("                <td class=\"number\">");
                Write(Format.AsDistance(point.Position.FirstValue, settings.DistanceUnit, settings.DistanceUnitPrecision));
                WriteLiteral("</td>\r\n                <td class=\"number\">");
                Write(Format.AsDistance(point.Position.SecondValue, settings.DistanceUnit, settings.DistanceUnitPrecision));
                WriteLiteral("</td>\r\n                <td class=\"number\">");
                Write(Format.AsDistance(point.Position.OrthometricHeight, settings.DistanceUnit, settings.DistanceUnitPrecision));
                WriteLiteral("</td>\r\n                <td class=\"number\">");
                Write(Format.AsDistance(point.Position.EllipsoidalHeight, settings.DistanceUnit, settings.DistanceUnitPrecision));
                WriteLiteral("</td>\r\n                <td>");
                Write(i);
                WriteLiteral("</td>\r\n                <td>");
                Write(Format.AsRawAngle(point.Tilt, settings.AngularUnit, settings.AngularUnitPrecision));
                WriteLiteral("</td>\r\n                <td>");
                Write(Format.AsDistance(point.Position.Quality.Quality3DLocalGridPosition, settings.DistanceUnit, settings.DistanceUnitPrecision));
                WriteLiteral("</td>\r\n                <td>");
                Write(Format.AsDistance(point.Position.Quality.Quality2DLocalGridPosition, settings.DistanceUnit, settings.DistanceUnitPrecision));
                WriteLiteral("</td>\r\n                <td>");
                Write(Format.AsDistance(point.Position.Quality.Quality1DLocalGridPosition, settings.DistanceUnit, settings.DistanceUnitPrecision));
                WriteLiteral("</td>\r\n                <td>");
                Write(Format.AsDateTime(p.DateTime));
                WriteLiteral("</td>\r\n            </tr>\r\n");
            }

            WriteLiteral("    </tbody>\r\n</table>\r\n");
        }
    }
}
