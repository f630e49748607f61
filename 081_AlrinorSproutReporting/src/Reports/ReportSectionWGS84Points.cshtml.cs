#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    using RazorEngine.Templating;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionWGS84Points : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        public override void Execute()
        {
WriteLiteral("\r\n");

    var extendedTechnicalPoints = Model.DynamicParameters.Points as IEnumerable<ExtendedTechnicalPoint>;
    var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;

WriteLiteral("<table>\r\n    <thead>\r\n    <tr>\r\n        <th>#</th>\r\n        <th>");

Write(Resources.PointsReport_PointId);

WriteLiteral("</th>\r\n        <th>");

Write(Resources.PointsReport_PointRole);

WriteLiteral("</th>\r\n        <th>");

Write(Resources.WGS84Latitude);

WriteLiteral(" (");

Write(Abbreviation.ForLatitude);

WriteLiteral(")</th>\r\n        <th>");

Write(Resources.WGS84Longitude);

WriteLiteral(" (");

Write(Abbreviation.ForLongitude);

WriteLiteral(")</th>\r\n        <th>");

Write(Resources.WGS84EllipsoidalHeight);

WriteLiteral(" (");

Write(Abbreviation.ForDistance);

WriteLiteral(")</th>\r\n        <th>");

Write(Resources.PointsReport_Code);

WriteLiteral("</th>\r\n        <th>");

Write(Resources.PointsReport_CodeGroup);

WriteLiteral("</th>\r\n        <th>");

Write(Resources.PointsReport_CodeDescription);

WriteLiteral("</th>\r\n        <th>");

Write(Resources.PointsReport_CodeAttributes);

WriteLiteral("</th>\r\n        <th>");

Write(Resources.CodeAnnotation);

WriteLiteral("</th>\r\n        <th>");

Write(Resources.PointsReport_DateTime);

WriteLiteral("</th>\r\n    </tr>\r\n    </thead>\r\n    <tbody>\r\n");

    var number = 1;
    foreach (var extendedPoint in extendedTechnicalPoints) {
        var point = (ITechnicalPoint)extendedPoint.DomainObject;
        var codeName = string.Empty;
        var codeGroup = string.Empty;
        var codeDescription = string.Empty;
        var codeAttributes = string.Empty;
        var note = (string)point.Annotations("location");
        CodeInfo codeInfo = null;
        if (Model.CodeLookupTable.TryGet(point.AbstractPoint, out codeInfo)) {
            codeName = codeInfo.Code.Name;
            codeGroup = codeInfo.CodeGroup.Name;
            codeDescription = codeInfo.Code.Description;
            codeAttributes = Format.AsDictionary(point.AbstractPoint.CodeInstances.First().Attributes, ", ", "location");
        }

WriteLiteral("    <tr>\r\n        <td class=\"valueLeft\">");

Write(number++);

WriteLiteral("</td>\r\n        <td style=\"mso-number-format:\\@\">");

Write(point.PointId());

WriteLiteral("</td>\r\n");

WriteLiteral("        <td style=\"mso-number-format:\\@\">");

Write(Format.AsEnum(point.PointRole));

        if (point.IsTiltCompensated()) {

WriteLiteral(" - ");

Write(Resources.PointsReport_Tilted);

        }

WriteLiteral("</td>\r\n");

WriteLiteral("        <td>");

Write(Format.AsLatitude(extendedPoint.Position.WGS84Latitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision));

WriteLiteral("</td>\r\n        <td>");

Write(Format.AsLongitude(extendedPoint.Position.WGS84Longitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision));

WriteLiteral("</td>\r\n        <td>");

Write(Format.AsDistance(extendedPoint.Position.WGS84EllipsoidalHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null as MathNumberFormat));

WriteLiteral("</td>\r\n        <td style=\"mso-number-format:\\@\">");

Write(codeName);

WriteLiteral("</td>\r\n        <td style=\"mso-number-format:\\@\">");

Write(codeGroup);

WriteLiteral("</td>\r\n        <td style=\"mso-number-format:\\@\">");

Write(codeDescription);

WriteLiteral("</td>\r\n        <td style=\"mso-number-format:\\@\">");

Write(codeAttributes);

WriteLiteral("</td>\r\n        <td style=\"mso-number-format:\\@\">");

Write(note);

WriteLiteral("</td>\r\n        <td style=\"mso-number-format:\\@\">");

Write(Format.AsDateTime(point.DateTime));

WriteLiteral("</td>\r\n    </tr>\r\n");

    }

WriteLiteral("    </tbody>\r\n</table>\r\n");

        }
    }
}
#pragma warning restore 1591
