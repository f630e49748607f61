#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Stakeout.Applications;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadSlopmiviLorResult : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            this.WriteLiteral("\r\n");

            var pointSurveyResults = Model.DynamicParameters.PointSurveyResults as IEnumerable<PointSurveyResult>;
            var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
            var stakeoutSettings = Model.DynamicParameters.StakeoutSettings as IStakeoutSettings;
            var infraSettings = Model.DynamicParameters.InfrastructureSettings as IInfrastructureSettings;

            CoordinateOrder order = Model.OrdinateProvider != null
                ? Model.OrdinateProvider.CoordinateOrder
                : CoordinateOrder.EastingNorthing;

            this.WriteLiteral("\r\n");

            var groups = new Dictionary<string, List<KeyValuePair<StakeoutApplication, PointSurveyResult>>>();
            foreach (var surveyResult in pointSurveyResults)
            {
                var application = Model.Content.TechnicalPointToStakeoutApplication[surveyResult.TechnicalPoint].FirstOrDefault();
                var hingeName = (application.Parameter as StakeoutRoadSlopeParameter).HingeName ?? string.Empty;

                if (!groups.ContainsKey(hingeName))
                {
                    groups.Add(hingeName, new List<KeyValuePair<StakeoutApplication, PointSurveyResult>>());
                }

                groups[hingeName].Add(new KeyValuePair<StakeoutApplication, PointSurveyResult>(application, surveyResult));
            }

            this.WriteLiteral("\r\n    <div class=\"sect\">");
            this.Write(Properties.Resources.RoadStakeoutReport_SectionHeader_Methods);
            this.WriteLiteral(" - ");
            this.Write(Format.AsText(Properties.Resources.RoadStakeoutReport_SectionHeader_Method_Slope));
            this.WriteLiteral("</div>\r\n");

            foreach (var subGroup in groups.OrderBy(p => p.Key))
            {
                var groupResults = subGroup.Value;
                if (groupResults == null || groupResults.Count == 0)
                {
                    continue;
                }

                this.WriteLiteral("    <p><b>");
                this.Write(Properties.Resources.RoadStakeoutReport_TableHeader_ReferenceLine);
                this.WriteLiteral(" - ");
                this.Write(Format.AsText(subGroup.Key));
                this.WriteLiteral("</b></p>\r\n");
                this.WriteLiteral("        <table>\r\n");

                foreach (var appResult in groupResults.OrderBy(p => p.Value.TechnicalPoint.PointId()))
                {
                    var result = appResult.Value as RoadSlopmiviLorResult;
                    var technicalPoint = result.TechnicalPoint;

                    var hasResultDistantHinge = result?.ExtraLine?.IsValid ?? false;
                    var hasResultSurvey = result?.ExtraDTM?.IsValid ?? false;

                    var cells = 3;
                    if (hasResultDistantHinge)
                    {
                        cells += 3;
                    }

                    if (hasResultSurvey)
                    {
                        cells += 2;
                    }

                    var toleranceClass = string.Empty;
                    var codeName = string.Empty;
                    if (technicalPoint.AbstractPoint != null
                        && Model.CodeLookupTable.TryGet(technicalPoint.AbstractPoint, out CodeInfo codeInfo))
                    {
                        codeName = codeInfo.Code.Name;
                    }

                    ExtendedPosition extPos = new ExtendedPosition(technicalPoint, Model.OrdinateProvider, Model.TransformationSetProvider);

                    this.WriteLiteral("            <tr>\r\n                <th>");
                    this.Write(Properties.Resources.StakeoutPointsReport_PointId);
                    this.WriteLiteral("</th>\r\n                <th>");
                    this.Write(Properties.Resources.PointsReport_DateTime);
                    this.WriteLiteral("</th>\r\n                <td>");
                    this.Write(Format.AsDateTime(technicalPoint.DateTime));
                    this.WriteLiteral("</td>\r\n");

                    if (order == CoordinateOrder.EastingNorthing)
                    {
                        this.WriteLiteral("                <th>");
                        this.Write(Properties.Resources.StakeoutPointsReport_Easting);
                        this.WriteLiteral(" [");
                        this.Write(Abbreviation.ForDistance);
                        this.WriteLiteral("]</th>\r\n");
                        this.WriteLiteral("                <td>");
                        this.Write(Format.AsDistance(extPos.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                        this.WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        this.WriteLiteral("                <th>");
                        this.Write(Properties.Resources.StakeoutPointsReport_Northing);
                        this.WriteLiteral(" [");
                        this.Write(Abbreviation.ForDistance);
                        this.WriteLiteral("]</th>\r\n");
                        this.WriteLiteral("                <td>");
                        this.Write(Format.AsDistance(extPos.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                        this.WriteLiteral("</td>\r\n");
                    }

                    this.WriteLiteral("\r\n");

                    this.WriteLiteral("                <th>");
                    if (infraSettings.StationLabelKind == InfrastructureStationLabelKind.Chainage)
                    {
                        this.Write(Properties.Resources.RoadStakeoutReport_Chainage);
                    }
                    else
                    {
                        this.Write(Properties.Resources.RoadStakeoutReport_Station);
                    }
                    this.WriteLiteral(" [");
                    this.Write(Abbreviation.ForDistance);
                    this.WriteLiteral("]</th>\r\n");

                    this.WriteLiteral("                <td>");
                    this.Write(Format.AsChainage(result.CurrentChainage, unitSettings.DistanceUnit, infraSettings.StationLabelPrecision, infraSettings.StationLabelFormat, infraSettings.StationLabelCharacter));
                    this.WriteLiteral("</td>\r\n                <th>");
                    this.Write(Properties.Resources.RoadSurveyReport_HgtDiff);
                    this.WriteLiteral(" [");
                    this.Write(Abbreviation.ForDistance);
                    this.WriteLiteral("]</th>\r\n");
                    this.WriteLiteral("\r\n");

                    if (result.HeightDifference > stakeoutSettings.UpperHeightLimit
                        || result.HeightDifference < stakeoutSettings.LowerHeightLimit)
                    {
                        toleranceClass = "out-of-tolerance";
                    }
                    else
                    {
                        toleranceClass = string.Empty;
                    }

                    this.WriteLiteral("                <td class=\"");
                    this.Write(toleranceClass);
                    this.WriteLiteral("\">");
                    this.Write(Format.AsDistance(result.HeightDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    this.WriteLiteral("</td>\r\n");

                    this.WriteLiteral("            </tr>\r\n            <tr>\r\n                <td colspan=\"");
                    this.Write(cells);
                    this.WriteLiteral("\">");
                    this.Write(technicalPoint.PointId());
                    this.WriteLiteral("</td>\r\n                <th>");
                    this.Write(Properties.Resources.RoadSurveyReport_PointRole);
                    this.WriteLiteral("</th>\r\n                <td>");
                    this.Write(Format.AsEnum(technicalPoint.PointRole));
                    this.WriteLiteral("</td>\r\n");

                    if (order != CoordinateOrder.EastingNorthing)
                    {
                        this.WriteLiteral("                <th>");
                        this.Write(Properties.Resources.StakeoutPointsReport_Easting);
                        this.WriteLiteral(" [");
                        this.Write(Abbreviation.ForDistance);
                        this.WriteLiteral("]</th>\r\n");
                        this.WriteLiteral("                <td>");
                        this.Write(Format.AsDistance(extPos.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                        this.WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        this.WriteLiteral("                <th>");
                        this.Write(Properties.Resources.StakeoutPointsReport_Northing);
                        this.WriteLiteral(" [");
                        this.Write(Abbreviation.ForDistance);
                        this.WriteLiteral("]</th>\r\n");
                        this.WriteLiteral("                <td>");
                        this.Write(Format.AsDistance(extPos.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                        this.WriteLiteral("</td>\r\n");
                    }

                    this.WriteLiteral("                <th>");
                    this.Write(Properties.Resources.RoadSurveyReport_Offset);
                    this.WriteLiteral(" [");
                    this.Write(Abbreviation.ForDistance);
                    this.WriteLiteral("]</th>\r\n                <td>");
                    this.Write(Format.AsDistance(result.HorizontalOffsetReferenceFeature, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    this.WriteLiteral("</td>\r\n                <th>");
                    this.Write(Properties.Resources.RoadSurveyReport_OffsetDiff);
                    this.WriteLiteral(" [");
                    this.Write(Abbreviation.ForDistance);
                    this.WriteLiteral("]</th>\r\n");

                    if (Math.Abs(result.DeltaOffset) > Math.Abs(stakeoutSettings.OffsetTolerance))
                    {
                        toleranceClass = "out-of-tolerance";
                    }
                    else
                    {
                        toleranceClass = string.Empty;
                    }

                    this.WriteLiteral("                <td class=\"");
                    this.Write(toleranceClass);
                    this.WriteLiteral("\">");
                    this.Write(Format.AsDistance(result.DeltaOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    this.WriteLiteral("</td>\r\n            </tr>\r\n");

                    this.WriteLiteral("            <tr>\r\n                <th>");
                    this.Write(Properties.Resources.StakeoutPointsReport_Code);
                    this.WriteLiteral("</th>\r\n                <td>");
                    this.Write(Format.AsText(codeName));
                    this.WriteLiteral("</td>\r\n                <th>");
                    this.Write(Properties.Resources.RoadStakeoutReport_Height);
                    this.WriteLiteral(" [");
                    this.Write(Abbreviation.ForDistance);
                    this.WriteLiteral("]</th>\r\n");

                    if (extPos.LocalGridPosition != null)
                    {
                        this.WriteLiteral("                <td>");
                        this.Write(Format.AsDistance(extPos.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                        this.WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        this.WriteLiteral("                <td>");
                        this.Write("-");
                        this.WriteLiteral("</td>\r\n");
                    }

                    this.WriteLiteral("                <th>");
                    this.Write(Properties.Resources.RoadSurveyReport_HgtOffset);
                    this.WriteLiteral(" [");
                    this.Write(Abbreviation.ForDistance);
                    this.WriteLiteral("]</th>\r\n                <td>");
                    this.Write(Format.AsDistance(result.VerticalOffsetReferenceFeature, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    this.WriteLiteral("</td>\r\n                <th>");
                    this.Write(Properties.Resources.RoadSurveyReport_SlpDesRatio);
                    this.WriteLiteral(" [");
                    this.Write(Abbreviation.ForSlope);
                    this.WriteLiteral("]</th>\r\n                <td>");
                    this.Write(Format.AsSlope(result.SlopeRatio, unitSettings.SlopeUnit, unitSettings.SlopeUnitPrecision, unitSettings.AngularUnit));
                    this.WriteLiteral("</td>\r\n            </tr>\r\n");

                    var rowClass = (hasResultDistantHinge | hasResultSurvey) ? "extended" : string.Empty;

                    this.WriteLiteral("            <tr class=\"");
                    this.Write(rowClass);
                    this.WriteLiteral("\">\r\n                <th>");
                    this.Write(Properties.Resources.RoadStakeoutReport_Method);
                    this.WriteLiteral("</th>\r\n                <td>");

                    if (result.IsLocalManual())
                    {
                        this.Write(Format.AsText(Properties.Resources.RoadStakeoutReport_Method_Stakeout_LocalManualSlope));
                    }
                    else if (result.IsManual())
                    {
                        this.Write(Format.AsText(Properties.Resources.RoadStakeoutReport_Method_Stakeout_ManualSlope));
                    }
                    else
                    {
                        this.Write(Format.AsText(Properties.Resources.RoadStakeoutReport_Method_Stakeout_Slope));
                    }

                    this.WriteLiteral("</td>\r\n                <th>");
                    this.Write(Properties.Resources.RoadStakeoutReport_CutFill);
                    this.WriteLiteral("</th>\r\n                <td>");

                    var cutFillOut = double.IsNaN(result.HeightDifference)
                        ? "-"
                        : (result.HeightDifference < 0.0d ? Properties.Resources.RoadStakeoutReport_CutFill_Cut : Properties.Resources.RoadStakeoutReport_CutFill_Fill);
                    this.Write(Format.AsText(cutFillOut));

                    this.WriteLiteral("</td>\r\n                <th>");
                    this.Write(Properties.Resources.RoadSurveyReport_HingeOffset);
                    this.WriteLiteral(" [");
                    this.Write(Abbreviation.ForDistance);
                    this.WriteLiteral("]</th>\r\n                <td>");
                    this.Write(Format.AsDistance(result.OffsetHinge, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    this.WriteLiteral("</td>\r\n                <th>");
                    this.Write(Properties.Resources.RoadSurveyReport_HingeHgtDiff);
                    this.WriteLiteral(" [");
                    this.Write(Abbreviation.ForDistance);
                    this.WriteLiteral("]</th>\r\n                <td>");
                    this.Write(Format.AsDistance(result.DeltaHeightHinge, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    this.WriteLiteral("</td>\r\n            </tr>\r\n");

                    this.Write(Include("ReportSectionRoadSlopmiviLorResultDetails", Model.WithParameters(new { Result = result })));
                }

                this.WriteLiteral("        </table>\r\n");
            }
        }

        public ReportSectionRoadSlopmiviLorResult()
        {
        }
    }
}
#pragma warning restore 1591
