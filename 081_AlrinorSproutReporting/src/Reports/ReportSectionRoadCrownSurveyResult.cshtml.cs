#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Workspace.Project;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public  class ReportSectionRoadCrownSurveyResult : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden

        public override void Execute()
        {
WriteLiteral("\r\n");

            
    IEnumerable<PointSurveyResult> results = Model.DynamicParameters.Results as IEnumerable<PointSurveyResult>;

    var codeLT = base.Model.CodeLookupTable;

    var units = Model.DynamicParameters.UnitSettings as IUnitSettings;
    IStakeoutSettings stakeoutSettings = Model.DynamicParameters.StakeoutSettings as IStakeoutSettings;
    var infrastructureSettings = Model.DynamicParameters.InfrastructureSettings as IInfrastructureSettings;

    var sortingOrder = this.Model.OrdinateProvider == null ? Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing : this.Model.OrdinateProvider.CoordinateOrder;

WriteLiteral("\r\n");

    Dictionary<string, List<KeyValuePair<StakeoutApplication, PointSurveyResult>>> groupedByVerfSurfName = new Dictionary<string, List<KeyValuePair<StakeoutApplication, PointSurveyResult>>>(); 

    foreach (var result in results)
    {
        var app = Model.Content.TechnicalPointToStakeoutApplication[result.TechnicalPoint].FirstOrDefault();
        string verfSurf = (app.Parameter as StakeoutRoadCrownParameter).RoadElementName; 

        if (!groupedByVerfSurfName.ContainsKey(verfSurf))
        {
            groupedByVerfSurfName.Add(verfSurf, new List<KeyValuePair<StakeoutApplication, PointSurveyResult>>());
        }

        groupedByVerfSurfName[verfSurf].Add(new KeyValuePair<StakeoutApplication, PointSurveyResult>(app, result));
    }

 foreach (var verfSurf in groupedByVerfSurfName.OrderBy(t => t.Key))
{
    var leftGroups = verfSurf.Value
        .GroupBy(t => ((StakeoutRoadCrownParameter)t.Key.Parameter).LeftStringlineName)
        .OrderBy(g => g.Key);

    foreach (var leftGroup in leftGroups)
    {
        if (!leftGroup.Any())
        {
            continue;
        }

        var rightGroups = leftGroup
            .GroupBy(t => ((StakeoutRoadCrownParameter)t.Key.Parameter).RightStringlineName)
            .OrderBy(g => g.Key);

WriteLiteral("<p>\r\n    <span class=\"h4\">");

        Write(Resources.RoadStakeoutReport_SectionHeader_Methods);

WriteLiteral(" ");

        Write(Format.AsText(Resources.RoadStakeoutReport_Method_Stakeout_Crown));

WriteLiteral("</span>\r\n</p>\r\n");

        foreach (var rightGroup in rightGroups)
        {
            if (!rightGroup.Any())
            {
                continue;
            }

WriteLiteral("<table class=\"table table-bordered\">\r\n    <thead>\r\n        <tr>\r\n            <th colspan=\"8\">");

            Write(Resources.RoadStakeoutReport_TableHeader_LeftLine);

WriteLiteral(" ");

            Write(Format.AsText(leftGroup.Key));

WriteLiteral(" ");

            Write(Resources.RoadStakeoutReport_TableHeader_CrownLine);

WriteLiteral(" ");

            Write(Format.AsText(verfSurf.Key));

WriteLiteral(" ");

            Write(Resources.RoadStakeoutReport_TableHeader_RightLine);

WriteLiteral(" ");

            Write(Format.AsText(rightGroup.Key));

WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n");

WriteLiteral("    <tbody>\r\n");

            foreach (var item in rightGroup.OrderBy(t => t.Value.TechnicalPoint.PointId()))
            {
                var crownResult = item.Value as RoadCrownSurveyResult;
                ITechnicalPoint tp = crownResult.TechnicalPoint;

                bool extraColLeft = crownResult != null && crownResult.ExtraLine != null ? crownResult.ExtraLine.IsValid : false;
                bool extraColRight = crownResult != null && crownResult.ExtraDTM != null ? crownResult.ExtraDTM.IsValid : false;

                var rowSpan = 3;
                rowSpan += extraColLeft ? 3 : 0;
                rowSpan += extraColRight ? 2 : 0;

                var cssClass = string.Empty;
                var code = string.Empty;
                var text = string.Empty;

                if (tp.AbstractPoint != null)
                {
                    Alrinor.Sprout.Dom.Coding.CodeInfo info;
                    bool codeResolved = ((Alrinor.Sprout.Dom.Coding.CodeLookupTable)codeLT).TryGet(tp.AbstractPoint, out info);

                    if (codeResolved)
                    {
                        code = info.Code.Name;
                    }
                }

                if (tp.Info != null)
                {
                    text = tp.Info.Annotation1;
                }

                var ep = new ExtendedPosition(tp, Model.OrdinateProvider, Model.TransformationSetProvider);

WriteLiteral("        <tr>\r\n            <th>");

                Write(Resources.StakeoutPointsReport_PointId);

WriteLiteral("</th>\r\n            <th>");

                Write(Resources.PointsReport_DateTime);

WriteLiteral("</th>\r\n            <td>");

                Write(Format.AsDateTime(tp.DateTime));

WriteLiteral("</td>\r\n");

                if (sortingOrder == CoordinateOrder.EastingNorthing)
                {
WriteLiteral("            <th>");

                    Write(Resources.StakeoutPointsReport_Easting);

WriteLiteral(" [");

                    Write(Abbreviation.ForDistance);

WriteLiteral("]</th>");

WriteLiteral("\r\n");

WriteLiteral("            <td>");

                    Write(Format.AsDistance(ep.Easting, units.DistanceUnit, units.DistanceUnitPrecision));

WriteLiteral("</td>");
                }
                else
                {
WriteLiteral("            <th>");

                    Write(Resources.StakeoutPointsReport_Northing);

WriteLiteral(" [");

                    Write(Abbreviation.ForDistance);

WriteLiteral("]</th>");

WriteLiteral("\r\n");

WriteLiteral("            <td>");

                    Write(Format.AsDistance(ep.Northing, units.DistanceUnit, units.DistanceUnitPrecision));

WriteLiteral("</td>");
                }

WriteLiteral("\r\n");

                if (infrastructureSettings.StationLabelKind == InfrastructureStationLabelKind.Chainage)
                {
WriteLiteral("            <th>");

                    Write(Resources.RoadStakeoutReport_Chainage);

WriteLiteral(" [");

                    Write(Abbreviation.ForDistance);

WriteLiteral("]</th>");
                }
                else
                {
WriteLiteral("            <th>");

                    Write(Resources.RoadStakeoutReport_Station);

WriteLiteral(" [");

                    Write(Abbreviation.ForDistance);

WriteLiteral("]</th>");
                }

WriteLiteral("            <td>");

                Write(Format.AsChainage(crownResult.CurrentChainage, units.DistanceUnit, infrastructureSettings.StationLabelPrecision, infrastructureSettings.StationLabelFormat, infrastructureSettings.StationLabelCharacter));

WriteLiteral("</td>\r\n            <th>");

                Write(Resources.RoadSurveyReport_HgtDiff);

WriteLiteral(" [");

                Write(Abbreviation.ForDistance);

WriteLiteral("]</th>");

WriteLiteral("\r\n");

                cssClass = stakeoutSettings.UpperHeightLimit < crownResult.HeightDifference || stakeoutSettings.LowerHeightLimit > crownResult.HeightDifference
                    ? "danger"
                    : string.Empty;

WriteLiteral("            <td class=\"");

                Write(cssClass);

WriteLiteral("\">");

                Write(Format.AsDistance(crownResult.HeightDifference, units.DistanceUnit, units.DistanceUnitPrecision));

WriteLiteral("</td>");

WriteLiteral("\r\n        </tr>\r\n        <tr>\r\n            <td rowspan=\"");

                Write(rowSpan);

WriteLiteral("\">");

                Write(tp.PointId());

WriteLiteral("</td>\r\n            <th>");

                Write(Resources.RoadSurveyReport_PointRole);

WriteLiteral("</th>\r\n            <td>");

                Write(Format.AsEnum(tp.PointRole));

WriteLiteral("</td>\r\n");

                if (sortingOrder == CoordinateOrder.EastingNorthing)
                {
WriteLiteral("            <th>");

                    Write(Resources.StakeoutPointsReport_Northing);

WriteLiteral(" [");

                    Write(Abbreviation.ForDistance);

WriteLiteral("]</th>");

WriteLiteral("\r\n");

WriteLiteral("            <td>");

                    Write(Format.AsDistance(ep.Northing, units.DistanceUnit, units.DistanceUnitPrecision));

WriteLiteral("</td>");
                }
                else
                {
WriteLiteral("            <th>");

                    Write(Resources.StakeoutPointsReport_Easting);

WriteLiteral(" [");

                    Write(Abbreviation.ForDistance);

WriteLiteral("]</th>");

WriteLiteral("\r\n");

WriteLiteral("            <td>");

                    Write(Format.AsDistance(ep.Easting, units.DistanceUnit, units.DistanceUnitPrecision));

WriteLiteral("</td>");
                }

WriteLiteral("            <th>");

                Write(Resources.RoadSurveyReport_Offset);

WriteLiteral(" [");

                Write(Abbreviation.ForDistance);

WriteLiteral("]</th>\r\n            <td>");

                Write(Format.AsDistance(crownResult.HorizontalOffsetReferenceFeature, units.DistanceUnit, units.DistanceUnitPrecision));

WriteLiteral("</td>\r\n            <th>");

                Write(Resources.RoadSurveyReport_OffsetDiff);

WriteLiteral(" [");

                Write(Abbreviation.ForDistance);

WriteLiteral("]</th>\r\n");

                cssClass = Math.Abs(crownResult.DeltaOffset) > Math.Abs(stakeoutSettings.OffsetTolerance)
                    ? "danger"
                    : string.Empty;

WriteLiteral("            <td class=\"");

                Write(cssClass);

WriteLiteral("\">");

                Write(Format.AsDistance(crownResult.DeltaOffset, units.DistanceUnit, units.DistanceUnitPrecision));

WriteLiteral("</td>\r\n        </tr>\r\n");

WriteLiteral("        <tr>\r\n            <th>");

                Write(Resources.StakeoutPointsReport_Code);

WriteLiteral("</th>\r\n            <td>");

                Write(Format.AsText(code));

WriteLiteral("</td>\r\n            <th>");

                Write(Resources.RoadStakeoutReport_Height);

WriteLiteral(" [");

                Write(Abbreviation.ForDistance);

WriteLiteral("]</th>\r\n");

                if (ep.LocalGridPosition != null)
                {
WriteLiteral("            <td>");

                    Write(Format.AsDistance(ep.OrthometricHeight, units.DistanceUnit, units.DistanceUnitPrecision));

WriteLiteral("</td>\r\n");
                }
                else
                {
WriteLiteral("            <td>");

                    Write("-");

WriteLiteral("</td>\r\n");
                }

WriteLiteral("            <th>");

                Write(Resources.RoadSurveyReport_HgtOffset);

WriteLiteral("</th>\r\n            <td>");

                Write(Format.AsDistance(crownResult.VerticalOffsetReferenceFeature, units.DistanceUnit, units.DistanceUnitPrecision));

WriteLiteral("</td>\r\n            <th>");

                Write(Resources.RoadSurveyReport_LSurfGrdHgtDiff);

WriteLiteral(" [");

                Write(Abbreviation.ForDistance);

WriteLiteral("]</th>\r\n            <td>");

                Write(Format.AsDistance(crownResult.DeltaHeightLeftSurfaceGrade, units.DistanceUnit, units.DistanceUnitPrecision));

WriteLiteral("</td>\r\n        </tr>\r\n");

                var extraCssClass = extraColLeft || extraColRight ? "extra" : string.Empty;

WriteLiteral("        <tr class=\"");

                Write(extraCssClass);

WriteLiteral("\">\r\n            <th>");

                Write(Resources.StakeoutPointsReport_Annotations);

WriteLiteral("</th>\r\n            <td>");

                Write(Format.AsText(text));

WriteLiteral("</td>\r\n            <th>");

                Write(Resources.RoadStakeoutReport_CutFill);

WriteLiteral("</th>\r\n            <td>");

                var cutFillText = double.IsNaN(crownResult.HeightDifference)
                    ? "-"
                    : crownResult.HeightDifference < 0d
                        ? Resources.RoadStakeoutReport_CutFill_Cut
                        : Resources.RoadStakeoutReport_CutFill_Fill;

                Write(Format.AsText(cutFillText));

WriteLiteral("</td>\r\n            <th>");

                Write(Resources.RoadSurveyReport_ActSurfGrd);

WriteLiteral("</th>\r\n            <td>");

                Write(Format.AsEnum(crownResult.ActiveSurfaceGrade));

WriteLiteral("</td>\r\n            <th>");

                Write(Resources.RoadSurveyReport_RSurfGrdHgtDiff);

WriteLiteral(" [");

                Write(Abbreviation.ForDistance);

WriteLiteral("]</th>\r\n            <td>");

                Write(Format.AsDistance(crownResult.DeltaHeightRightSurfaceGrade, units.DistanceUnit, units.DistanceUnitPrecision));

WriteLiteral("</td>\r\n        </tr>\r\n");

                Write(Include("ReportSectionRoadSurveyResultExtraLineAndDTMFragment", Model.WithParameters(new { Result = crownResult })));
            }

WriteLiteral("    </tbody>\r\n</table>\r\n");
        }
    }
}

        }
    }
}
#pragma warning restore 1591
