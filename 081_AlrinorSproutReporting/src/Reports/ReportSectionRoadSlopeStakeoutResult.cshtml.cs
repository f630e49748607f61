using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Reporting.Properties;

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadSlopeStakeoutResult : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n");

            var stakeoutResults = Model.DynamicParameters.StakeoutResults as IEnumerable<PointSurveyResult>;
            var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
            var stakeoutSettings = Model.DynamicParameters.StakeoutSettings as IStakeoutSettings;
            var infrastructureSettings = Model.DynamicParameters.InfrastructureSettings as IInfrastructureSettings;

            var settings = Model?.OrdinateProvider?.CoordinateOrder ?? CoordinateOrder.EastingNorthing;

            WriteLiteral("\r\n");

            Dictionary<string, List<KeyValuePair<StakeoutApplication, PointSurveyResult>>> slopeResultsByHingeLine = new Dictionary<string, List<KeyValuePair<StakeoutApplication, PointSurveyResult>>>();

            foreach (var stakeoutResult in stakeoutResults)
            {
                var matchingApp = Model?.Content.TechnicalPointToStakeoutApplication[stakeoutResult.TechnicalPoint].FirstOrDefault();

                var hingeName = (matchingApp.Parameter as StakeoutRoadSlopeParameter).HingeName ?? string.Empty;

                if (!slopeResultsByHingeLine.ContainsKey(hingeName))
                    slopeResultsByHingeLine[hingeName] = new List<KeyValuePair<StakeoutApplication, PointSurveyResult>>();

                slopeResultsByHingeLine[hingeName].Add(new KeyValuePair<StakeoutApplication, PointSurveyResult>(matchingApp, stakeoutResult));
            }

            WriteLiteral("<h2>");
            Write(Resources.RoadStakeoutReport_SectionHeader_Methods);
            WriteLiteral("</h2>\r\n    <p>");
            Write(Resources.RoadStakeoutReport_SectionHeader_Method_Slope);
            WriteLiteral("</p>\r\n\r\n");

            foreach (var pair in slopeResultsByHingeLine.OrderBy(i => i.Key))
            {
                var hingeResults = pair.Value;

                if (hingeResults == null || hingeResults.Count == 0)
                    continue;

                WriteLiteral("<div>\r\n    <div style=\"height:16px\"/>\r\n    <h2>");
                Write(Resources.RoadStakeoutReport_TableHeader_HingeLine);
                WriteLiteral("</h2>\r\n    <p>");
                Write(Format.AsText(pair.Key));
                WriteLiteral("</p>\r\n    <div style=\"height:8px\"/>\r\n    ");
                WriteLiteral("\r\n    <table align=\"left\" style=\"font-size: 8px; margin-top: -6pt;\">\r\n");

                foreach (var kvp in hingeResults.OrderBy(i => i.Value.TechnicalPoint.PointId()))
                {
                    var slopeResult = kvp.Value as RoadSlopeStakeoutResult;
                    var technicalPoint = slopeResult.TechnicalPoint;

                    bool roadIsTaken = slopeResult?.ExtraLine?.IsValid == true ? true : false;
                    bool dtmIsTaken = slopeResult?.ExtraDTM?.IsValid == true ? true : false;

                    int rowSpan = 3;
                    rowSpan += roadIsTaken ? 2 : 0;
                    rowSpan += dtmIsTaken ? 2 : 0;

                    string stateClass = string.Empty;
                    string codeName = string.Empty;

                    if (technicalPoint.AbstractPoint != null && Model.CodeLookupTable.TryGet(technicalPoint.AbstractPoint, out var appliedCode))
                    {
                        codeName = appliedCode.Code.Name;
                    }

                    var extended = new ExtendedPosition(technicalPoint, Model.OrdinateProvider, Model.TransformationSetProvider);

                    // Header row
                    WriteLiteral("        <tr>\r\n            <th align=\"left\">");
                    Write(Resources.StakeoutPointsReport_PointId);
                    WriteLiteral("</th>\r\n            <th align=\"left\">");
                    Write(Resources.PointsReport_DateTime);
                    WriteLiteral(":</th>\r\n            <td colspan=\"2\">");
                    Write(Format.AsDateTime(technicalPoint.DateTime));
                    WriteLiteral("</td>\r\n");

                    if (settings == CoordinateOrder.EastingNorthing)
                    {
                        WriteLiteral("            <th align=\"right\">");
                        Write(Resources.StakeoutPointsReport_Easting);
                        WriteLiteral(" (");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(")</th>\r\n");
                        WriteLiteral("            <th align=\"right\">");
                        Write(Resources.StakeoutPointsReport_Northing);
                        WriteLiteral(" (");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(")</th>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <th align=\"right\">");
                        Write(Resources.StakeoutPointsReport_Northing);
                        WriteLiteral(" (");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(")</th>\r\n");
                        WriteLiteral("            <th align=\"right\">");
                        Write(Resources.StakeoutPointsReport_Easting);
                        WriteLiteral(" (");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(")</th>\r\n");
                    }

                    WriteLiteral("            <th align=\"center\">");
                    Write(Resources.RoadStakeoutReport_Height);
                    WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral(")</th> \r\n");

                    if (infrastructureSettings.StationLabelKind == InfrastructureStationLabelKind.Chainage)
                    {
                        WriteLiteral("            <th align=\"right\">");
                        Write(Resources.RoadStakeoutReport_Chainage);
                        WriteLiteral(" (");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(")</th>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <th align=\"right\">");
                        Write(Resources.RoadStakeoutReport_Station);
                        WriteLiteral(" (");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral(")</th>\r\n");
                    }

                    WriteLiteral("            <th align=\"center\">");
                    Write(Resources.RoadStakeoutReport_SlopeOffset);
                    WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral(")</th>\r\n            <th align=\"center\">");
                    Write(Resources.RoadStakeoutReport_CLOffset);
                    WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral(")</th>\r\n            <td align=\"center\">");
                    WriteLiteral("\r\n                ");
                    Write(Format.AsDistance(slopeResult.CenterlineOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("&nbsp;</td>\r\n            <th align=\"center\">");
                    Write(Resources.RoadStakeoutReport_Delta);
                    Write(Resources.RoadStakeoutReport_2D);
                    WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral(")</th>\r\n        </tr>\r\n");

                    // Design row
                    WriteLiteral("        <tr>\r\n            <td rowspan=\"");
                    Write(rowSpan);
                    WriteLiteral("\">");
                    Write(technicalPoint.PointId());
                    WriteLiteral("</td>\r\n            <th align=\"left\">");
                    Write(Resources.RoadStakeoutReport_PointRole);
                    WriteLiteral(":</th>\r\n            <td>");
                    Write(Format.AsEnum(technicalPoint.PointRole));
                    WriteLiteral("</td>\r\n            <th align=\"right\">");
                    Write(Resources.RoadStakeoutReport_Design);
                    WriteLiteral("</th>\r\n");

                    if (slopeResult.DesignPosition != null)
                    {
                        if (slopeResult.DesignPosition.HasXY())
                        {
                            if (settings == CoordinateOrder.EastingNorthing)
                            {
                                WriteLiteral("            <td align=\"right\">");
                                Write(Format.AsDistance(extended.Easting - slopeResult.DeltaEasting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                                WriteLiteral("&nbsp;</td>\r\n");
                                WriteLiteral("            <td align=\"right\">");
                                Write(Format.AsDistance(extended.Northing - slopeResult.DeltaNorthing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                                WriteLiteral("&nbsp;</td>\r\n");
                            }
                            else
                            {
                                WriteLiteral("            <td align=\"right\">");
                                Write(Format.AsDistance(extended.Northing - slopeResult.DeltaNorthing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                                WriteLiteral("&nbsp;</td>\r\n");
                                WriteLiteral("            <td align=\"right\">");
                                Write(Format.AsDistance(extended.Easting - slopeResult.DeltaEasting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                                WriteLiteral("&nbsp;</td>\r\n");
                            }
                        }
                        else
                        {
                            WriteLiteral("                <td align=\"right\">");
                            Write("");
                            WriteLiteral("&nbsp;</td>\r\n");
                            WriteLiteral("                <td align=\"right\">");
                            Write("");
                            WriteLiteral("&nbsp;</td>\r\n");
                        }

                        if (!double.IsNaN(extended.OrthometricHeight))
                        {
                            WriteLiteral("                <td align=\"right\">");
                            Write(Format.AsDistance(extended.OrthometricHeight - slopeResult.DeltaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                            WriteLiteral("&nbsp;</td>\r\n");
                        }
                        else
                        {
                            WriteLiteral("                <td align=\"right\">");
                            Write("");
                            WriteLiteral("&nbsp;</td>\r\n");
                        }
                    }
                    else
                    {
                        WriteLiteral("                <td align=\"center\">");
                        Write("");
                        WriteLiteral("&nbsp;</td>\r\n");
                        WriteLiteral("                <td align=\"center\">");
                        Write("");
                        WriteLiteral("&nbsp;</td>\r\n");
                        WriteLiteral("                <td align=\"center\">");
                        Write("");
                        WriteLiteral("&nbsp;</td>\r\n");
                    }

                    WriteLiteral("            <td>");
                    Write(Format.AsChainage(slopeResult.DefinedChainage, unitSettings.DistanceUnit, infrastructureSettings.StationLabelPrecision, infrastructureSettings.StationLabelFormat, infrastructureSettings.StationLabelCharacter, false));
                    WriteLiteral("&nbsp;</td>\r\n            <td>");
                    WriteLiteral("\r\n                ");
                    Write(Format.AsDistance(slopeResult.HorizontalOffsetReferenceFeature, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n            <th align=\"left\">");
                    Write(Resources.RoadStakeoutReport_HingeHgtDiff);
                    WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral(")</th>\r\n            <td align=\"center\">");
                    Write(Format.AsDistance(slopeResult.DeltaHeightHinge, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("&nbsp;</td>\r\n");

                    stateClass = System.Math.Abs(slopeResult.HorizontalDistance) > System.Math.Abs(stakeoutSettings.HorizontalDistanceTolerance) ? "stateColorOutTol" : string.Empty;

                    WriteLiteral("            <td class=\"");
                    Write(stateClass);
                    WriteLiteral("\">");
                    Write(Format.AsDistance(slopeResult.HorizontalDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("&nbsp;</td>\r\n        </tr>\r\n");

                    // Staked row
                    WriteLiteral("        <tr>\r\n            <th align=\"left\">");
                    Write(Resources.StakeoutPointsReport_Code);
                    WriteLiteral(":</th>\r\n            <td>");
                    Write(Format.AsText(codeName));
                    WriteLiteral("</td>\r\n            <th align=\"right\">");
                    Write(Resources.RoadStakeoutReport_Staked);
                    WriteLiteral("</th>\r\n");

                    if (extended.LocalGridPosition != null)
                    {
                        if (settings == CoordinateOrder.EastingNorthing)
                        {
                            WriteLiteral("                <td align=\"right\">");
                            Write(Format.AsDistance(extended.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                            WriteLiteral("&nbsp;</td>\r\n");
                            WriteLiteral("                <td align=\"right\">");
                            Write(Format.AsDistance(extended.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                            WriteLiteral("&nbsp;</td>\r\n");
                        }
                        else
                        {
                            WriteLiteral("                <td align=\"right\">");
                            Write(Format.AsDistance(extended.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                            WriteLiteral("&nbsp;</td>\r\n");
                            WriteLiteral("                <td align=\"right\">");
                            Write(Format.AsDistance(extended.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                            WriteLiteral("&nbsp;</td>\r\n");
                        }

                        WriteLiteral("                <td align=\"center\">");
                        Write(Format.AsDistance(extended.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                        WriteLiteral("&nbsp;</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("                <td align=\"center\">");
                        Write("");
                        WriteLiteral("&nbsp;</td>\r\n");
                        WriteLiteral("                <td align=\"center\">");
                        Write("");
                        WriteLiteral("&nbsp;</td>\r\n");
                        WriteLiteral("                <td align=\"center\">");
                        Write("");
                        WriteLiteral("&nbsp;</td>\r\n");
                    }

                    WriteLiteral("                <td>");
                    WriteLiteral("\r\n                ");
                    Write(Format.AsChainage(slopeResult.CurrentChainage, unitSettings.DistanceUnit, infrastructureSettings.StationLabelPrecision, infrastructureSettings.StationLabelFormat, infrastructureSettings.StationLabelCharacter, false));
                    WriteLiteral("&nbsp;</td>\r\n            <td>");
                    Write(Format.AsDistance(slopeResult.OffsetSlope, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("</td>\r\n            <th align=\"left\">");
                    Write(Resources.RoadStakeoutReport_HgtDiff);
                    WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral(")</th>\r\n");

                    stateClass = stakeoutSettings.UpperHeightLimit < slopeResult.HeightDifference || stakeoutSettings.LowerHeightLimit > slopeResult.HeightDifference ? "stateColorOutTol" : string.Empty;

                    WriteLiteral("            <td class=\"");
                    Write(stateClass);
                    WriteLiteral("\" align=\"right\">");
                    WriteLiteral("\r\n                ");
                    Write(Format.AsDistance(slopeResult.HeightDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("&nbsp;</td>\r\n            <th align=\"center\">");
                    Write(Resources.RoadStakeoutReport_Delta);
                    Write(Resources.RoadStakeoutReport_3D);
                    WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral(")</th>\r\n        </tr>\r\n\r\n");

                    // Method row
                    string rowClass = roadIsTaken || dtmIsTaken ? "extraRows" : string.Empty;

                    WriteLiteral("        <tr class=\"");
                    Write(rowClass);
                    WriteLiteral("\">\r\n            <th align=\"left\">");
                    Write(Resources.RoadStakeoutReport_Method);
                    WriteLiteral(":</th>\r\n            <td colspan=\"3\">");

                    if (slopeResult.IsLocalManual())
                    {
                        Write(Format.AsText(Resources.RoadStakeoutReport_Method_Stakeout_LocalManualSlope));
                    }
                    else if (slopeResult.IsManual())
                    {
                        Write(Format.AsText(Resources.RoadStakeoutReport_Method_Stakeout_ManualSlope));
                    }
                    else
                    {
                        Write(Format.AsText(Resources.RoadStakeoutReport_Method_Stakeout_Slope));
                    }

                    WriteLiteral("</td>\r\n            <th align=\"left\">");
                    Write(Resources.RoadStakeoutReport_Delta);
                    WriteLiteral("</th>\r\n");

                    // Delta values
                    if (settings == CoordinateOrder.EastingNorthing)
                    {
                        stateClass = System.Math.Abs(slopeResult.DeltaEasting) > System.Math.Abs(stakeoutSettings.EastingTolerance) ? "stateColorOutTol" : string.Empty;
                        WriteLiteral("            <td class=\"");
                        Write(stateClass);
                        WriteLiteral("\">");
                        Write(Format.AsDistance(slopeResult.DeltaEasting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                        WriteLiteral("&nbsp;</td>\r\n");

                        stateClass = System.Math.Abs(slopeResult.DeltaNorthing) > System.Math.Abs(stakeoutSettings.NorthingTolerance) ? "stateColorOutTol" : string.Empty;
                        WriteLiteral("            <td class=\"");
                        Write(stateClass);
                        WriteLiteral("\">");
                        Write(Format.AsDistance(slopeResult.DeltaNorthing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                        WriteLiteral("&nbsp;</td>\r\n");
                    }
                    else
                    {
                        stateClass = System.Math.Abs(slopeResult.DeltaNorthing) > System.Math.Abs(stakeoutSettings.NorthingTolerance) ? "stateColorOutTol" : string.Empty;
                        WriteLiteral("            <td class=\"");
                        Write(stateClass);
                        WriteLiteral("\">");
                        Write(Format.AsDistance(slopeResult.DeltaNorthing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                        WriteLiteral("&nbsp;</td>\r\n");

                        stateClass = System.Math.Abs(slopeResult.DeltaEasting) > System.Math.Abs(stakeoutSettings.EastingTolerance) ? "stateColorOutTol" : string.Empty;
                        WriteLiteral("            <td class=\"");
                        Write(stateClass);
                        WriteLiteral("\">");
                        Write(Format.AsDistance(slopeResult.DeltaEasting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                        WriteLiteral("&nbsp;</td>\r\n");
                    }

                    WriteLiteral("        \r\n");

                    if (!double.IsNaN(extended.OrthometricHeight))
                    {
                        stateClass = System.Math.Abs(slopeResult.DeltaHeight) > System.Math.Abs(stakeoutSettings.HeightTolerance) ? "stateColorOutTol" : string.Empty;
                        WriteLiteral("            <td class=\"");
                        Write(stateClass);
                        WriteLiteral("\">");
                        Write(Format.AsDistance(slopeResult.DeltaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                        WriteLiteral("&nbsp;</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("                <td align=\"center\">");
                        Write("");
                        WriteLiteral("&nbsp;</td>\r\n");
                    }

                    WriteLiteral("\r\n");

                    stateClass = System.Math.Abs(slopeResult.DefinedChainage - slopeResult.CurrentChainage) > System.Math.Abs(stakeoutSettings.ChainageTolerance) ? "stateColorOutTol" : string.Empty;
                    WriteLiteral("                <td class=\"");
                    Write(stateClass);
                    WriteLiteral("\" align=\"right\">");
                    Write(Format.AsDistance(slopeResult.DefinedChainage - slopeResult.CurrentChainage, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("&nbsp;</td>\r\n");

                    stateClass = System.Math.Abs(slopeResult.DeltaOffset) > System.Math.Abs(stakeoutSettings.OffsetTolerance) ? "stateColorOutTol" : string.Empty;
                    WriteLiteral("                <td class=\"");
                    Write(stateClass);
                    WriteLiteral("\" align=\"right\">");
                    Write(Format.AsDistance(slopeResult.DeltaOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("&nbsp;</td>\r\n            <th align=\"left\">");
                    Write(Resources.RoadStakeoutReport_CutFill);
                    WriteLiteral(":</th>\r\n            <td>");
                    Write(Format.AsText(double.IsNaN(slopeResult.HeightDifference) ? "" : (slopeResult.HeightDifference < 0 ? Resources.RoadStakeoutReport_CutFill_Cut : Resources.RoadStakeoutReport_CutFill_Fill)));
                    WriteLiteral("&nbsp;</td>\r\n");

                    stateClass = System.Math.Abs(slopeResult.SlopeDistance) > System.Math.Abs(stakeoutSettings.SlopeDistanceTolerance) ? "stateColorOutTol" : string.Empty;
                    WriteLiteral("                <td class=\"");
                    Write(stateClass);
                    WriteLiteral("\" align=\"right\">");
                    Write(Format.AsDistance(slopeResult.SlopeDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
                    WriteLiteral("&nbsp;</td>\r\n        </tr>\r\n");

                    Write(Include("ReportSectionSlopeStakeoutResultOperator", Model.WithParameters(new { StakeoutResult = slopeResult })));
                }

                WriteLiteral("    </table>\r\n</div>\r\n");
            }
        }
    }
}
