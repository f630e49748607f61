using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Reporting;
using Alrinor.Sprout.Reporting.Properties;
using Alrinor.Sprout.Reporting.Reports.Windows.Persistence;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

namespace Alrinor.Sprout.Reporting.Reports
{
    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadDTMSurveyResult : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n");

            IEnumerable<PointSurveyResult> pointSurveyResults = Model.DynamicParameters.PointSurveyResults as IEnumerable<PointSurveyResult>;
            IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
            IStakeoutSettings stakeoutSettings = Model.DynamicParameters.StakeoutSettings as IStakeoutSettings;
            CoordinateOrder coordinateOrder = Model.OrdinateProvider != null ? Model.OrdinateProvider.CoordinateOrder : CoordinateOrder.EastingNorthing;

            WriteLiteral("\r\n");

            // group the point collection according to the method keys
            Dictionary<string, List<KeyValuePair<StakeoutApplication, PointSurveyResult>>> methodSurveyResults = new Dictionary<string, List<KeyValuePair<StakeoutApplication, PointSurveyResult>>>();
            foreach (PointSurveyResult stakeoutPoint in pointSurveyResults)
            {
                StakeoutApplication stakeoutApplication = Model.Content.TechnicalPointToStakeoutApplication[stakeoutPoint.TechnicalPoint].FirstOrDefault();
                if (stakeoutApplication != null && stakeoutApplication.Parameter is StakeoutRoadDTMParameter)
                {
                    string methodKey = (stakeoutApplication.Parameter as StakeoutRoadDTMParameter).RoadElementName;

                    if (!methodSurveyResults.ContainsKey(methodKey))
                        methodSurveyResults.Add(methodKey, new List<KeyValuePair<StakeoutApplication, PointSurveyResult>>());

                    methodSurveyResults[methodKey].Add(new KeyValuePair<StakeoutApplication, PointSurveyResult>(stakeoutApplication, stakeoutPoint));
                }
            }

            WriteLiteral("<div class='subheader'><strong>");
            Write(Resources.RoadStakeoutReport_SectionHeader_Methods);
            WriteLiteral(": ");
            Write(Format.AsText(Resources.RoadStakeoutReport_SectionHeader_Method_Survey_DTM));
            WriteLiteral("</strong></div>\r\n\r\n<br />\r\n\r\n");

            foreach (var methodGroup in methodSurveyResults.OrderBy(group => group.Key))
            {
                if (methodGroup.Value == null || methodGroup.Value.Count == 0)
                    continue;

                WriteLiteral("<b>");
                Write(Resources.RoadSurveyReport_TableHeader_DTM);
                WriteLiteral(": ");
                Write(Format.AsText(methodGroup.Key));
                WriteLiteral("</b>\r\n");
                WriteLiteral("<table cellspacing=\"0\" width=\"100%\" class=\"grid\">\r\n");

                foreach (var m in methodGroup.Value.OrderBy(entry => entry.Value.TechnicalPoint.PointId()))
                {
                    StakeoutRoadDTMParameter dtmParameter = m.Key.Parameter as StakeoutRoadDTMParameter;
                    RoadDTMSurveyResult coordinatePointResults = m.Value as RoadDTMSurveyResult;
                    ITechnicalPoint point = coordinatePointResults.TechnicalPoint;

                    bool hasExtraLine = coordinatePointResults != null && coordinatePointResults.ExtraLine != null && ((IMetadataProvider)coordinatePointResults.ExtraLine).IsValid;
                    bool hasExtraDTM = coordinatePointResults != null && coordinatePointResults.ExtraDTM != null && ((IMetadataProvider)coordinatePointResults.ExtraDTM).IsValid;
                    int rowSpan = 3;
                    rowSpan += hasExtraLine ? 3 : 0;
                    rowSpan += hasExtraDTM ? 2 : 0;

                    string strCode = string.Empty;
                    string annotation = string.Empty;
                    if (point.AbstractPoint != null && Model.CodeLookupTable.TryGet(point.AbstractPoint, out CodeInfo codeInfo))
                        strCode = codeInfo.Code.Name;
                    if (point.Info != null)
                        annotation = point.Info.Annotation1;

                    ExtendedPosition extendedPosition = new ExtendedPosition(point, (OrdinateProvider)Model.OrdinateProvider, Model.TransformationSetProvider);

                    WriteLiteral("<tr>\r\n    <td>");
                    Write(Resources.StakeoutPointsReport_PointId);
                    WriteLiteral("</td>\r\n    <td>");
                    Write(Resources.PointsReport_DateTime);
                    WriteLiteral(": ");
                    Write(Format.AsDateTime(point.DateTime));
                    WriteLiteral("</td>\r\n");

                    if (coordinateOrder == CoordinateOrder.EastingNorthing)
                    {
                        WriteLiteral("    <td>");
                        Write(Resources.StakeoutPointsReport_Easting);
                        WriteLiteral(" [");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("]</td>\r\n    <td align=\"right\">");
                        Write(Format.AsDistance(extendedPosition.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("    <td>");
                        Write(Resources.StakeoutPointsReport_Northing);
                        WriteLiteral(" [");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("]</td>\r\n    <td align=\"right\">");
                        Write(Format.AsDistance(extendedPosition.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("    <td>");
                    Write(Resources.RoadSurveyReport_DTMName);
                    WriteLiteral("</td>\r\n    <td align=\"right\">");
                    Write(Format.AsText(dtmParameter.DTMJobName));
                    WriteLiteral("</td>\r\n    <td>");
                    Write(Resources.RoadSurveyReport_HgtDiff);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</td>\r\n    <td align=\"right\"");

                    string toleranceClass = (stakeoutSettings.UpperHeightLimit < coordinatePointResults.HeightDifference || stakeoutSettings.LowerHeightLimit > coordinatePointResults.HeightDifference)
                        ? "outoftolerance"
                        : string.Empty;

                    WriteLiteral(" class=\"");
                    Write(toleranceClass);
                    WriteLiteral("\">");
                    Write(Format.AsDistance(coordinatePointResults.HeightDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n</tr>\r\n");

                    WriteLiteral("<tr>\r\n    <td rowspan=\"");
                    Write(rowSpan);
                    WriteLiteral("\" valign=\"top\">");
                    Write(point.PointId());
                    WriteLiteral("</td>\r\n    <td>");
                    Write(Resources.RoadSurveyReport_PointRole);
                    WriteLiteral(": ");
                    Write(Format.AsEnum(point.PointRole));
                    WriteLiteral("</td>\r\n");

                    if (coordinateOrder == CoordinateOrder.EastingNorthing)
                    {
                        WriteLiteral("    <td>");
                        Write(Resources.StakeoutPointsReport_Northing);
                        WriteLiteral(" [");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("]</td>\r\n    <td align=\"right\">");
                        Write(Format.AsDistance(extendedPosition.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("    <td>");
                        Write(Resources.StakeoutPointsReport_Easting);
                        WriteLiteral(" [");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("]</td>\r\n    <td align=\"right\">");
                        Write(Format.AsDistance(extendedPosition.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("    <td>");
                    Write(Resources.RoadSurveyReport_DTMHeight);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</td>\r\n    <td align=\"right\">");
                    Write(Format.AsDistance(coordinatePointResults.DTMHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n    <td>");
                    Write(Resources.RoadSurveyReport_DTMDeltaHeight);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</td>\r\n    <td align=\"right\">");
                    Write(Format.AsDistance(coordinatePointResults.DeltaHeightDTM, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n</tr>\r\n");

                    WriteLiteral("<tr>\r\n    <td>");
                    Write(Resources.StakeoutPointsReport_Code);
                    WriteLiteral(": ");
                    Write(Format.AsText(strCode));
                    WriteLiteral("</td>\r\n    <td>");
                    Write(Resources.RoadStakeoutReport_Height);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</td>\r\n");
                    WriteLiteral("    <td align=\"right\">");
                    if (extendedPosition.LocalGridPosition != null)
                        Write(Format.AsDistance(extendedPosition.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    else
                        Write("---");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("    <td>");
                    Write(Resources.RoadSurveyReport_HgtOffset);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</td>\r\n    <td align=\"right\">");
                    Write(Format.AsDistance(coordinatePointResults.VerticalOffsetReferenceFeature, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n    <td>");
                    Write(Resources.RoadSurveyReport_FlowDirection);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForAngle);
                    WriteLiteral("]</td>\r\n    <td align=\"right\">");
                    Write(Format.AsAngle(coordinatePointResults.FlowDirection, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));
                    WriteLiteral("</td>\r\n</tr>\r\n");

                    string rowClass = (hasExtraLine | hasExtraDTM) ? "border-bottom-less" : string.Empty;

                    WriteLiteral("<tr class=\"");
                    Write(rowClass);
                    WriteLiteral("\">\r\n    <td>");
                    Write(Resources.StakeoutPointsReport_Annotations);
                    WriteLiteral("</td>\r\n    <td align=\"right\">");
                    Write(Format.AsText(annotation));
                    WriteLiteral("</td>\r\n    <td>");
                    Write(Resources.RoadStakeoutReport_CutFill);
                    WriteLiteral("</td>\r\n    <td align=\"right\">");
                    Write(Format.AsText(double.IsNaN(coordinatePointResults.HeightDifference)
                        ? "---"
                        : coordinatePointResults.HeightDifference < 0d
                            ? Resources.RoadStakeoutReport_CutFill_Cut
                            : Resources.RoadStakeoutReport_CutFill_Fill));
                    WriteLiteral("</td>\r\n    <td>");
                    Write(Resources.RoadStakeoutReport_3DQuality);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</td>\r\n    <td align=\"right\">");
                    Write(Format.AsDistance(extendedPosition.Quality.Quality3D, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n    <td>");
                    Write(Resources.RoadSurveyReport_FlowRatio);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForSlope);
                    WriteLiteral("]</td>\r\n    <td align=\"right\">");
                    Write(Format.AsSlope(coordinatePointResults.FlowRatio, unitSettings.SlopeUnit, unitSettings.SlopeUnitPrecision, unitSettings.AngularUnit, false));
                    WriteLiteral("</td>\r\n</tr>\r\n");

                    Write(Include("ReportSectionRoadSurveyResultExtras", Model.WithParameters(new SurveyResultParameter<RoadDTMSurveyResult>(coordinatePointResults))));
                }

                WriteLiteral("</table>\r\n<br />\r\n");
            }
        }

        public ReportSectionRoadDTMSurveyResult() : base() {}
    }
}
