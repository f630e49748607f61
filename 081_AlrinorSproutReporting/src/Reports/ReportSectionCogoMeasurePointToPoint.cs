namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Extensions;

    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCogoMeasurePointToPoint : ReportTemplateBase<ReportTemplateModel>
    {
public override void Execute() {
WriteLiteral("\r\n");

WriteLiteral("\r\n                                ");

Alrinor.Sprout.Dom.Cogo.Applications.ICogoMeasurePointToPointParameter cogoParameter = Model.DynamicParameters.Parameter;
IEnumerable<Alrinor.Sprout.Dom.Cogo.Applications.ICogoResult> cogoResults = Model.DynamicParameters.Results;
Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings unitSettings = Model.ProjectSettings.UnitSettings;

WriteLiteral("\r\n<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"list type\" width=\"98%\">\r\n" +
"    <tbody>\r\n        <tr>\r\n            <th colspan=\"2\">\r\n                ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Measure_Point_To_Point_Title);

WriteLiteral("\r\n            </th>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n                <" +
"table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" width=\"98%\">\r\n                    <tbody>\r\n" +
"                        <tr>\r\n                            <th colspan=\"3\">\r\n                                ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Input);

WriteLiteral("\r\n                            </th>\r\n                        </tr>\r\n                  " +
"      <tr>\r\n                            <th width=\"33%\">\r\n                                ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_FirstPoint);

WriteLiteral("\r\n                            </th>\r\n                            <td width=\"50%\" align=\"right\">\r\n" +
"                                ");

Write(Model.EntityRepresentationProvider.GetPointRepresentation(cogoParameter.Point1).Label);

WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n                  " +
"      <tr>\r\n                            <th width=\"33%\">\r\n                                ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_SecondPoint);

WriteLiteral("\r\n                            </th>\r\n                            <td width=\"50%\" align=\"right\">\r\n" +
"                                ");

Write(Model.EntityRepresentationProvider.GetPointRepresentation(cogoParameter.Point2).Label);

WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n                  " +
"      <tr>\r\n                            <th colspan=\"3\">\r\n                                ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Input_Coordinates);

WriteLiteral("\r\n                            </th>\r\n                        </tr>\r\n                  " +
"      <tr>\r\n                            <td colspan=\"3\">\r\n");

IEnumerable<Alrinor.Sprout.Geometry.Contracts.IPoint3> points = new List<Alrinor.Sprout.Geometry.Contracts.IPoint3>
                                       {
                                           cogoParameter.Point1,
                                           cogoParameter.Point2
                                       };

WriteLiteral("\r\n                                ");

Write(Include(
                                    "ReportLegend", Model.WithParameters(new { Points = points.WhereNotNull() })));

WriteLiteral("\r\n\r\n                            </td>\r\n                        </tr>\r\n                  " +
"      <tr>\r\n                            <th colspan=\"3\">\r\n                                ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Results);

WriteLiteral("\r\n                            </th>\r\n                        </tr>\r\n");

foreach (Alrinor.Sprout.Dom.Cogo.Applications.ICogoMeasurePointToPointResult cogoResult in cogoResults.OfType<Alrinor.Sprout.Dom.Cogo.Applications.ICogoMeasurePointToPointResult>())
{
WriteLiteral("                        <tr>\r\n                            <th width=\"33%\">\r\n                                ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Azimuth);

WriteLiteral("\r\n                            </th>\r\n                            <td width=\"50%\" align=\"right\">\r\n" +
"                                ");

Write(Format.AsAngle(cogoResult.Azimuth, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));

WriteLiteral("\r\n                            </td>\r\n                            <td width=\"10%\">\r\n" +
"                                ");

Write(Abbreviation.ForAngle);

WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n");

WriteLiteral("                        <tr>\r\n                            <th width=\"33%\">\r\n                                ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Zenith_Angle);

WriteLiteral("\r\n                            </th>\r\n                            <td width=\"50%\" align=\"right\">\r\n" +
"                                ");

Write(Format.AsAngle(cogoResult.ZenithAngle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));

WriteLiteral("\r\n                            </td>\r\n                            <td width=\"10%\">\r\n" +
"                                ");

Write(Abbreviation.ForAngle);

WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n");

WriteLiteral("                        <tr>\r\n                            <th width=\"33%\">\r\n                                ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Horizontal_Distance);

WriteLiteral("\r\n                            </th>\r\n                            <td width=\"50%\" align=\"right\">\r\n" +
"                                ");

Write(Format.AsDistance(cogoResult.HorizontalDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("\r\n                            </td>\r\n                            <td width=\"10%\">\r\n" +
"                                ");

Write(Abbreviation.ForDistance);

WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n");

WriteLiteral("                        <tr>\r\n                            <th width=\"33%\">\r\n                                ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Slope_Distance);

WriteLiteral("\r\n                            </th>\r\n                            <td width=\"50%\" align=\"right\">\r\n" +
"                                ");

Write(Format.AsDistance(cogoResult.SlopeDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("\r\n                            </td>\r\n                            <td width=\"10%\">\r\n" +
"                                ");

Write(Abbreviation.ForDistance);

WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n");

WriteLiteral("                        <tr>\r\n                            <th width=\"33%\">\r\n                                ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Delta_Height);

WriteLiteral("\r\n                            </th>\r\n                            <td width=\"50%\" align=\"right\">\r\n" +
"                                ");

Write(Format.AsDistance(cogoResult.DeltaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("\r\n                            </td>\r\n                            <td width=\"10%\">\r\n" +
"                                ");

Write(Abbreviation.ForDistance);

WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n");

            if (cogoParameter.DistanceKind == Alrinor.Sprout.Dom.Cogo.Applications.CogoDistanceKind.Geodetic
                || cogoParameter.DistanceKind == Alrinor.Sprout.Dom.Cogo.Applications.CogoDistanceKind.Ellipsoidal)
            {
WriteLiteral("                            <tr>\r\n                                <th width=\"33%\">\r\n" +
"                                    ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Delta_Longitude);

WriteLiteral("\r\n                                </th>\r\n                                <td width=\"50%\" align=\"right\">\r\n" +
"                                    ");

Write(Format.AsRawAngle(cogoResult.DeltaEasting, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true));

WriteLiteral("\r\n                                </td>\r\n                            </tr>\r\n");

WriteLiteral("                            <tr>\r\n                                <th width=\"33%\">\r\n" +
"                                    ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Delta_Latitude);

WriteLiteral("\r\n                                </th>\r\n                                <td width=\"50%\" align=\"right\">\r\n" +
"                                    ");

Write(Format.AsRawAngle(cogoResult.DeltaNorthing, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true));

WriteLiteral("\r\n                                </td>\r\n                            </tr>\r\n");

            }
            else
            {
WriteLiteral("                            <tr>\r\n                                <th width=\"33%\">\r\n" +
"                                    ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Delta_Easting);

WriteLiteral("\r\n                                </th>\r\n                                <td width=\"50%\" align=\"right\">\r\n" +
"                                    ");

Write(Format.AsDistance(cogoResult.DeltaEasting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("\r\n                            </td>\r\n                            <td width=\"10%\">\r\n" +
"                                ");

Write(Abbreviation.ForDistance);

WriteLiteral("\r\n                                </td>\r\n                            </tr>\r\n");

WriteLiteral("                            <tr>\r\n                                <th width=\"33%\">\r\n" +
"                                    ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Delta_Northing);

WriteLiteral("\r\n                                </th>\r\n                                <td width=\"50%\" align=\"right\">\r\n" +
"                                    ");

Write(Format.AsDistance(cogoResult.DeltaNorthing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral("\r\n                            </td>\r\n                            <td width=\"10%\">\r\n" +
"                                ");

Write(Abbreviation.ForDistance);

WriteLiteral("\r\n                                </td>\r\n                            </tr>\r\n");

            }

WriteLiteral("                        <tr>\r\n");

double grade;

                                if (Alrinor.Sprout.Math.MathPrecision.AlmostZero(cogoResult.HorizontalDistance))
                                {
                                    if (cogoResult.DeltaHeight > 0.0)
                                    {
                                        grade = double.PositiveInfinity;
                                    }
                                    else
                                    {
                                        grade = double.NegativeInfinity;
                                    }
                                }
                                else
                                {
                                    grade = cogoResult.DeltaHeight / cogoResult.HorizontalDistance;
                                }

WriteLiteral("                            <th width=\"33%\">\r\n                                ");

Write(Alrinor.Sprout.Reporting.Properties.Resources.Cogo_Grade);

WriteLiteral("\r\n                            </th>\r\n                            <td width=\"50%\" align=\"right\">\r\n" +
"                                ");

Write(Format.AsSlope(grade, unitSettings.GradeUnit, unitSettings.GradeUnitPrecision, unitSettings.AngularUnit, false));

WriteLiteral("\r\n                            </td>\r\n                            <td width=\"10%\">\r\n" +
"                                ");

Write(Abbreviation.ForGrade);

WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n");

}

WriteLiteral("                    </tbody>\r\n                </table>\r\n            </td>\r\n       " +
" </tr>\r\n    </tbody>\r\n</table>\r\n<br />\r\n");

}
#pragma warning restore 1591
    }
}
