using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Workspace.Project;
using RazorEngine.Templating;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;


namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadXSlopmiviLorResult : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n");

            var surveyResults = Model.DynamicParameters.Stakeout_Points_Surface_Grades as IEnumerable<PointSurveyResult>;
            var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
            var stakeoutSettings = Model.DynamicParameters.StakeoutSettings as IStakeoutSettings;
            var infrastructureSettings = Model.DynamicParameters.InfrastructureSettings as IInfrastructureSettings;
            var orderSetting = Model.OrdinateProvider != null
                ? ((OrdinateProvider)Model.OrdinateProvider).CoordinateOrder
                : default(CoordinateOrder);

            WriteLiteral("\r\n");

            var group = new Dictionary<string, List<KeyValuePair<StakeoutApplication, PointSurveyResult>>>();
            foreach (var result in surveyResults)
            {
                var application = Model.Content.TechnicalPointToStakeoutApplication[result.TechnicalPoint].FirstOrDefault();
                var leftStringlineName = (application.Parameter as StakeoutRoadXSlopeParameter).LeftStringlineName;
                if (!group.ContainsKey(leftStringlineName))
                {
                    group.Add(leftStringlineName, new List<KeyValuePair<StakeoutApplication, PointSurveyResult>>());
                }

                group[leftStringlineName].Add(new KeyValuePair<StakeoutApplication, PointSurveyResult>(application, result));
            }

            WriteLiteral("<h3>");

            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_SectionHeader_Methods);

            WriteLiteral(" ");

            this.Write(Format.AsText(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Method_Stakeout_SurfaceGrade));

            WriteLiteral("</h3>\r\n");

            foreach (var leftGroup in group.OrderBy(i => i.Key))
            {
                foreach (var s in from i in leftGroup.Value
                                  group i by ((StakeoutRoadXSlopeParameter)i.Key.Parameter).RightStringlineName)
                {
                    if (s.Any())
                    {
                        WriteLiteral("<table>\r\n    <caption>");

                        this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_TableHeader_LeftLine);

                        WriteLiteral(" ");

                        this.Write(Format.AsText(leftGroup.Key));

                        WriteLiteral(" ");

                        this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_TableHeader_RightLine);

                        WriteLiteral(" ");

                        this.Write(Format.AsText(s.Key));

                        WriteLiteral("</caption>\r\n");

                        WriteLiteral("    <tbody>\r\n");

                        foreach (var p in from i in s
                                          orderby i.Value.TechnicalPoint.PointId()
                                          select i)
                        {
                            var roadSurveyValue = p.Value as RoadXSlopmiviLorResult;
                            var abstractPoint = roadSurveyValue.TechnicalPoint;
                            var hasExtraLine = roadSurveyValue != null && roadSurveyValue.ExtraLine != null && roadSurveyValue.ExtraLine.IsValid;
                            var hasExtraDtm = roadSurveyValue != null && roadSurveyValue.ExtraDTM != null && roadSurveyValue.ExtraDTM.IsValid;
                            var rowSpan = 3;
                            rowSpan += hasExtraLine ? 3 : 0;
                            rowSpan += hasExtraDtm ? 2 : 0;

                            string cssClass;
                            var info = string.Empty;
                            var anno1 = string.Empty;
                            if (abstractPoint.AbstractPoint != null && Model.CodeLookupTable.TryGet(abstractPoint.AbstractPoint, out var code))
                            {
                                info = code.Code.Name;
                            }

                            if (abstractPoint.Info != null)
                            {
                                anno1 = abstractPoint.Info.Annotation1;
                            }

                            var localGridPosition = new ExtendedPosition(abstractPoint, Model.OrdinateProvider,
                                Model.TransformationSetProvider);

                            WriteLiteral("    <tr>\r\n        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_PointId);

                            WriteLiteral("</th>\r\n        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_DateTime);

                            WriteLiteral("</th>\r\n        <td>");

                            this.Write(Format.AsDateTime(abstractPoint.DateTime));

                            WriteLiteral("</td>\r\n");

                            if (orderSetting == default(CoordinateOrder))
                            {
                                WriteLiteral("        <th>");

                                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Easting);

                                WriteLiteral(" [");

                                this.Write(Abbreviation.ForDistance);

                                WriteLiteral("]");

                                WriteLiteral("</th>\r\n");

                                WriteLiteral("        <td>");

                                this.Write(Format.AsDistance(localGridPosition.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

                                WriteLiteral("</td>\r\n");
                            }
                            else
                            {
                                WriteLiteral("        <th>");

                                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Northing);

                                WriteLiteral(" [");

                                this.Write(Abbreviation.ForDistance);

                                WriteLiteral("]");

                                WriteLiteral("</th>\r\n");

                                WriteLiteral("        <td>");

                                this.Write(Format.AsDistance(localGridPosition.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

                                WriteLiteral("</td>\r\n");
                            }

                            WriteLiteral("\r\n");

                            if (infrastructureSettings.StationLabelKind == InfrastructureStationLabelKind.Chainage)
                            {
                                WriteLiteral("        <th>");

                                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Chainage);

                                WriteLiteral(" [");

                                this.Write(Abbreviation.ForDistance);

                                WriteLiteral("]");
                            }
                            else
                            {
                                WriteLiteral("        <th>");

                                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Station);

                                WriteLiteral(" [");

                                this.Write(Abbreviation.ForDistance);

                                WriteLiteral("]");
                            }

                            WriteLiteral("</th>\r\n        <td>");

                            this.Write(Format.AsChainage(roadSurveyValue.CurrentChainage, unitSettings.DistanceUnit, infrastructureSettings.StationLabelPrecision, infrastructureSettings.StationLabelFormat, infrastructureSettings.StationLabelCharacter, false));

                            WriteLiteral("</td>\r\n        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadSurveyReport_HgtDiff);

                            WriteLiteral(" [");

                            this.Write(Abbreviation.ForDistance);

                            WriteLiteral("]</th>\r\n");

                            WriteLiteral("\r\n");

                            cssClass = stakeoutSettings.UpperHeightLimit < roadSurveyValue.HeightDifference || stakeoutSettings.LowerHeightLimit > roadSurveyValue.HeightDifference ? "failed" : string.Empty;

                            WriteLiteral("        <td class=\"");

                            this.Write(cssClass);

                            WriteLiteral("\">");

                            this.Write(Format.AsDistance(roadSurveyValue.HeightDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

                            WriteLiteral("</td>\r\n    </tr>\r\n");

                            WriteLiteral("    <tr>\r\n        <td rowspan=\"");

                            this.Write(rowSpan);

                            WriteLiteral("\">");

                            this.Write(abstractPoint.PointId());

                            WriteLiteral("</td>\r\n        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadSurveyReport_PointRole);

                            WriteLiteral("</th>\r\n        <td>");

                            this.Write(Format.AsEnum(roadSurveyValue.TechnicalPoint.PointRole));

                            WriteLiteral("</td>\r\n");

                            if (orderSetting == default(CoordinateOrder))
                            {
                                WriteLiteral("        <th>");

                                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Northing);

                                WriteLiteral(" [");

                                this.Write(Abbreviation.ForDistance);

                                WriteLiteral("]");

                                WriteLiteral("</th>\r\n");

                                WriteLiteral("        <td>");

                                this.Write(Format.AsDistance(localGridPosition.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

                                WriteLiteral("</td>\r\n");
                            }
                            else
                            {
                                WriteLiteral("        <th>");

                                this.Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Easting);

                                WriteLiteral(" [");

                                this.Write(Abbreviation.ForDistance);

                                WriteLiteral("]");

                                WriteLiteral("</th>\r\n");

                                WriteLiteral("        <td>");

                                this.Write(Format.AsDistance(localGridPosition.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

                                WriteLiteral("</td>\r\n");
                            }

                            WriteLiteral("        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadSurveyReport_Offset);

                            WriteLiteral(" [");

                            this.Write(Abbreviation.ForDistance);

                            WriteLiteral("]</th>\r\n        <td>");

                            this.Write(Format.AsDistance(roadSurveyValue.HorizontalOffsetReferenceFeature, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

                            WriteLiteral("</td>\r\n        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadSurveyReport_OffsetDiff);

                            WriteLiteral(" [");

                            this.Write(Abbreviation.ForDistance);

                            WriteLiteral("]</th>\r\n");

                            cssClass = System.Math.Abs(roadSurveyValue.DeltaOffset) > System.Math.Abs(stakeoutSettings.OffsetTolerance) ? "failed" : string.Empty;

                            WriteLiteral("        <td class=\"");

                            this.Write(cssClass);

                            WriteLiteral("\">");

                            this.Write(Format.AsDistance(roadSurveyValue.DeltaOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

                            WriteLiteral("</td>\r\n    </tr>\r\n");

                            WriteLiteral("    <tr>\r\n        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Code);

                            WriteLiteral("</th>\r\n        <td>");

                            this.Write(Format.AsText(info));

                            WriteLiteral("</td>\r\n        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Height);

                            WriteLiteral(" [");

                            this.Write(Abbreviation.ForDistance);

                            WriteLiteral("]</th>\r\n");

                            if (localGridPosition.LocalGridPosition != null)
                            {
                                WriteLiteral("        <td>");

                                this.Write(Format.AsDistance(localGridPosition.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

                                WriteLiteral("</td>\r\n");
                            }
                            else
                            {
                                WriteLiteral("        <td>");

                                this.Write("-");

                                WriteLiteral("</td>\r\n");
                            }

                            WriteLiteral("        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadSurveyReport_RefLine);

                            WriteLiteral("</th>\r\n        <td>");

                            this.Write(Format.AsText(roadSurveyValue.ReferenceStringlineName));

                            WriteLiteral("</td>\r\n        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadSurveyReport_RefHgtDiff);

                            WriteLiteral(" [");

                            this.Write(Abbreviation.ForDistance);

                            WriteLiteral("]</th>\r\n        <td>");

                            this.Write(Format.AsDistance(roadSurveyValue.DeltaHeightReferenceStringline, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

                            WriteLiteral("</td>\r\n    </tr>\r\n");

                            var anno2 = hasExtraLine | hasExtraDtm ? "*" : string.Empty;

                            WriteLiteral("    <tr>\r\n        <td>");

                            this.Write(anno2);

                            WriteLiteral("</td>\r\n        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Annotations);

                            WriteLiteral("</th>\r\n        <td>");

                            this.Write(Format.AsText(anno1));

                            WriteLiteral("</td>\r\n        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_CutFill);

                            WriteLiteral("</th>\r\n        <td>");

                            this.Write(Format.AsText(double.IsNaN(roadSurveyValue.HeightDifference)
                                ? "-"
                                : roadSurveyValue.HeightDifference < 0
                                    ? Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_CutFill_Cut
                                    : Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_CutFill_Fill));

                            WriteLiteral("</td>\r\n        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadSurveyReport_SurGrdRation);

                            WriteLiteral(" [");

                            this.Write(Abbreviation.ForSlope);

                            WriteLiteral("]</th>\r\n        <td>");

                            this.Write(Format.AsSlope(roadSurveyValue.SurfaceGradeRatio, unitSettings.SlopeUnit, unitSettings.SlopeUnitPrecision, unitSettings.AngularUnit, false));

                            WriteLiteral("</td>\r\n        <th>");

                            this.Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadSurveyReport_SurfGrdHgtDiff);

                            WriteLiteral(" [");

                            this.Write(Abbreviation.ForDistance);

                            WriteLiteral("]</th>\r\n        <td>");

                            this.Write(Format.AsDistance(roadSurveyValue.DeltaHeightSurfaceGrade, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

                            WriteLiteral("</td>\r\n    </tr>\r\n");

                            this.Write(Include("ReportSectionRoadXSlopmiviLorResultExtras", Model.WithParameters(new { SurveyResult = roadSurveyValue })));
                        }

                        WriteLiteral("    </tbody>\r\n</table>\r\n");
                    }
                }
            }
        }
    }
}
