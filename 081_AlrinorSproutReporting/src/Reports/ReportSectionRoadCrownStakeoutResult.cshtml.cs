namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Web;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Stakeout;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Workspace.Project;
    
    #line 1 "..\..\Reports\ReportSectionRoadCrownStakeoutResult.cshtml"
    
    #line default
    #line hidden
    using RazorEngine.Templating;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadCrownStakeoutResult : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

    public override void Execute()
    {
WriteLiteral("\r\n");

	var stakeItems = Model.DynamicParameters.StakeoutResult as IEnumerable<PointSurveyResult>;
	IUnitSettings settings = Model.DynamicParameters.UnitSettings as IUnitSettings;
	IStakeoutSettings stakeoutSettings = Model.DynamicParameters.StakeoutSettings as IStakeoutSettings;
	IInfrastructureSettings infrastructureSettings = Model.DynamicParameters.InfrastructureSettings as IInfrastructureSettings;
	CoordinateOrder coordinateOrder = Model.OrdinateProvider != null ? ((OrdinateProvider)Model.OrdinateProvider).CoordinateOrder : CoordinateOrder.EastingNorthing;

	string chkd;

WriteLiteral("\r\n");

	var methods = new Dictionary<string, List<KeyValuePair<StakeoutApplication, PointSurveyResult>>>();
	foreach (var item in stakeItems)
	{
		StakeoutApplication application = Model.Content.TechnicalPointToStakeoutApplication[item.TechnicalPoint].FirstOrDefault();
		string middleStringlineName = (application.Parameter as StakeoutRoadCrownParameter).MiddleStringlineName;

		if (!methods.ContainsKey(middleStringlineName))
			methods.Add(middleStringlineName, new List<KeyValuePair<StakeoutApplication, PointSurveyResult>>());

		methods[middleStringlineName].Add(new KeyValuePair<StakeoutApplication, PointSurveyResult>(application, item));
	}

	var sortedMehtods = methods.OrderBy(q => q.Key);

	foreach (var method in sortedMehtods)
	{
		foreach (var group in method.Value.GroupBy(i => ((StakeoutRoadCrownParameter)i.Key.Parameter).LeftStringlineName).OrderBy(i => i.Key))
		{
			if (!group.Any())
				continue;

			var rightGroups = group.GroupBy(i => ((StakeoutRoadCrownParameter)i.Key.Parameter).RightStringlineName).OrderBy(i => i.Key);

WriteLiteral("\r\n<h2>");
Write(Resources.RoadStakeoutReport_SectionHeader_Methods);
WriteLiteral(" ");
Write(Format.AsText(Resources.RoadStakeoutReport_Method_Stakeout_Crown));
WriteLiteral("</h2>\r\n");

			foreach (var victim in rightGroups)
			{
				if (!victim.Any())
					continue;

WriteLiteral("\r\n<h3>");
Write(Resources.RoadStakeoutReport_TableHeader_LeftLine);
WriteLiteral(" ");
Write(Format.AsText(group.Key));
WriteLiteral(" ");
Write(Resources.RoadStakeoutReport_TableHeader_CrownLine);
WriteLiteral(" ");
Write(Format.AsText(method.Key));
WriteLiteral(" ");
Write(Resources.RoadStakeoutReport_TableHeader_RightLine);
WriteLiteral(" ");
Write(Format.AsText(victim.Key));
WriteLiteral("</h3>\r\n");
WriteLiteral("\r\n<table>\r\n");

				foreach (var mei in victim.OrderBy(i => i.Value.TechnicalPoint.PointId()))
				{
					var rd = mei.Value as RoadCrownStakeoutResult;

					var techPoint = (ITechnicalPoint)rd.TechnicalPoint;
					bool hasExtraLine = rd != null && rd.ExtraLine != null && rd.ExtraLine.IsValid;
					bool hasExtraDtm = rd != null && rd.ExtraDTM != null && rd.ExtraDTM.IsValid;
					int rowSpan = 3;
					rowSpan += hasExtraLine ? 2 : 0;
					rowSpan += hasExtraDtm ? 2 : 0;

					chkd = string.Empty;
					string codeName = string.Empty;
					string annotation = string.Empty;

					if (techPoint.AbstractPoint != null && Model.CodeLookupTable.TryGet(techPoint.AbstractPoint, out CodeInfo codeInfo))
					{
						codeName = codeInfo.Code.Name;
					}
					if (techPoint.Info != null)
					{
						annotation = techPoint.Info.Annotation1;
					}

					var extendedPosition = new ExtendedPosition(techPoint, Model.OrdinateProvider, Model.TransformationSetProvider);

WriteLiteral("    <tr>\r\n        <td>");
Write(Resources.StakeoutPointsReport_PointId);
WriteLiteral("</td>\r\n        <td>");
Write(Resources.PointsReport_DateTime);
WriteLiteral(": ");
Write(Format.AsDateTime(techPoint.DateTime));
WriteLiteral("</td>\r\n");

					if (coordinateOrder == CoordinateOrder.EastingNorthing)
					{
WriteLiteral("        <td>");
Write(Resources.StakeoutPointsReport_Easting);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</td>\r\n");
WriteLiteral("        <td>");
Write(Resources.StakeoutPointsReport_Northing);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</td>\r\n");
					}
					else
					{
WriteLiteral("        <td>");
Write(Resources.StakeoutPointsReport_Northing);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</td>\r\n");
WriteLiteral("        <td>");
Write(Resources.StakeoutPointsReport_Easting);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</td>\r\n");
					}

WriteLiteral("        <td>");
Write(Resources.RoadStakeoutReport_Height);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</td>\r\n");

					if (infrastructureSettings.StationLabelKind == InfrastructureStationLabelKind.Chainage)
					{
WriteLiteral("        <td>");
Write(Resources.RoadStakeoutReport_Chainage);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</td>\r\n");
					}
					else
					{
WriteLiteral("        <td>");
Write(Resources.RoadStakeoutReport_Station);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</td>\r\n");
					}

WriteLiteral("        <td>");
Write(Resources.RoadStakeoutReport_Offset);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</td>\r\n        <td>");
Write(Resources.RoadStakeoutReport_LSurfGrdHgtDiff);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral("): ");
Write(Format.AsDistance(rd.DeltaHeightLeftSurfaceGrade, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("<br />");
Write(Resources.RoadStakeoutReport_Delta);
Write(Resources.RoadStakeoutReport_2D);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</td>\r\n    </tr>\r\n    <tr>\r\n");

WriteLiteral("        <td rowspan=\"");
Write(rowSpan);
WriteLiteral("\">");
Write(techPoint.PointId());
WriteLiteral("<br />");
Write(Resources.RoadStakeoutReport_PointRole);
WriteLiteral(": ");
Write(Format.AsEnum(techPoint.PointRole));
WriteLiteral("</td>\r\n        <td>");
Write(Resources.RoadStakeoutReport_Design);
WriteLiteral("</td>\r\n");

					if (rd.DesignPosition == null)
					{
WriteLiteral("        <td>");
Write("ERR");
WriteLiteral("</td>\r\n");
WriteLiteral("        <td>");
Write("ERR");
WriteLiteral("</td>\r\n");
WriteLiteral("        <td>");
Write("ERR");
WriteLiteral("</td>\r\n");
					}
					else
					{
						if (rd.DesignPosition.HasXY())
						{
							if (coordinateOrder == CoordinateOrder.EastingNorthing)
							{
WriteLiteral("        <td>");
Write(Format.AsDistance(rd.DesignPosition.Y, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("        <td>");
Write(Format.AsDistance(rd.DesignPosition.X, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
							}
							else
							{
WriteLiteral("        <td>");
Write(Format.AsDistance(rd.DesignPosition.X, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("        <td>");
Write(Format.AsDistance(rd.DesignPosition.Y, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
							}
						}
						else
						{
WriteLiteral("        <td>");
Write("ERR");
WriteLiteral("</td>\r\n");
WriteLiteral("        <td>");
Write("ERR");
WriteLiteral("</td>\r\n");
						}

						if (rd.DesignPosition.HasZ())
						{
WriteLiteral("        <td>");
Write(Format.AsDistance(rd.DesignPosition.Z, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
						}
						else
						{
WriteLiteral("        <td>");
Write("ERR");
WriteLiteral("</td>\r\n");
						}
					}

WriteLiteral("        <td>");
Write(Format.AsChainage(rd.DefinedChainage, settings.DistanceUnit, infrastructureSettings.StationLabelPrecision, infrastructureSettings.StationLabelFormat, infrastructureSettings.StationLabelCharacter));
WriteLiteral("</td>\r\n        <td>");
WriteLiteral("\r\n            ");
Write(Format.AsDistance(rd.HorizontalOffsetReferenceFeature, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("<br />");
Write(Resources.RoadStakeoutReport_RSurfGrdHgtDiff);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral("): ");
Write(Format.AsDistance(rd.DeltaHeightRightSurfaceGrade, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");

					if (Math.Abs(rd.HorizontalDistance) > Math.Abs(stakeoutSettings.HorizontalDistanceTolerance))
					{
						chkd = "!";
					}
					else
					{
						chkd = string.Empty;
					}

WriteLiteral("        <td class=\"");
Write(chkd);
WriteLiteral("\">");
Write(Format.AsDistance(rd.HorizontalDistance, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n    </tr>\r\n");

WriteLiteral("    <tr>\r\n        <td>");
Write(Resources.StakeoutPointsReport_Code);
WriteLiteral(": ");
Write(Format.AsText(codeName));
WriteLiteral("</td>\r\n        <td>");
Write(Resources.RoadStakeoutReport_Staked);
WriteLiteral("</td>\r\n");

					if (extendedPosition.LocalGridPosition == null)
					{
WriteLiteral("        <td>");
Write("ERR");
WriteLiteral("</td>\r\n");
WriteLiteral("        <td>");
Write("ERR");
WriteLiteral("</td>\r\n");
WriteLiteral("        <td>");
Write("ERR");
WriteLiteral("</td>\r\n");
					}
					else
					{
						if (coordinateOrder == CoordinateOrder.EastingNorthing)
						{
WriteLiteral("        <td>");
Write(Format.AsDistance(extendedPosition.Easting, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("        <td>");
Write(Format.AsDistance(extendedPosition.Northing, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
						}
						else
						{
WriteLiteral("        <td>");
Write(Format.AsDistance(extendedPosition.Northing, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("        <td>");
Write(Format.AsDistance(extendedPosition.Easting, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
						}

WriteLiteral("        <td>");
Write(Format.AsDistance(extendedPosition.OrthometricHeight, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
					}

WriteLiteral("        <td>");
WriteLiteral("\r\n            ");
Write(Format.AsChainage(rd.CurrentChainage, settings.DistanceUnit, infrastructureSettings.StationLabelPrecision, infrastructureSettings.StationLabelFormat, infrastructureSettings.StationLabelCharacter));
WriteLiteral("<br />");

					if (rd.ActiveSurfaceGrade == SurfaceGradeKind.Right)
					{
Write(Format.AsDistance(rd.OffsetLeftStringline, settings.DistanceUnit, settings.DistanceUnitPrecision));
					}
					else
					{
Write(Format.AsDistance(rd.OffsetLeftStringline, settings.DistanceUnit, settings.DistanceUnitPrecision));
					}

WriteLiteral("<br />");
Write(Resources.RoadStakeoutReport_HgtDiff);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</td>\r\n");

					if (rd.HeightDifference < stakeoutSettings.LowerHeightLimit || rd.HeightDifference > stakeoutSettings.UpperHeightLimit)
					{
						chkd = "!";
					}
					else
					{
						chkd = string.Empty;
					}

WriteLiteral("        <td class=\"");
Write(chkd);
WriteLiteral("\">");
WriteLiteral("\r\n            ");
Write(Format.AsDistance(rd.HeightDifference, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("<br />");
Write(Resources.RoadStakeoutReport_Delta);
Write(Resources.RoadStakeoutReport_3D);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral("</td>\r\n");

					string extraClass = hasExtraLine || hasExtraDtm ? "extra" : string.Empty;

WriteLiteral("        <td class=\"");
Write(extraClass);
WriteLiteral("\">");
Write(Resources.StakeoutPointsReport_Annotations);
WriteLiteral(": ");
Write(Format.AsText(annotation));
WriteLiteral("</td>\r\n        <td>");
Write(Resources.RoadStakeoutReport_Delta);
WriteLiteral("</td>\r\n");

					if (coordinateOrder == CoordinateOrder.EastingNorthing)
					{
						chkd = Math.Abs(rd.DeltaEasting) > Math.Abs(stakeoutSettings.EastingTolerance) ? "!" : string.Empty;
WriteLiteral("        <td class=\"");
Write(chkd);
WriteLiteral("\">");
Write(Format.AsDistance(rd.DeltaEasting, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");

						chkd = Math.Abs(rd.DeltaNorthing) > Math.Abs(stakeoutSettings.NorthingTolerance) ? "!" : string.Empty;
WriteLiteral("        <td class=\"");
Write(chkd);
WriteLiteral("\">");
Write(Format.AsDistance(rd.DeltaNorthing, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
					}
					else
					{
						chkd = Math.Abs(rd.DeltaNorthing) > Math.Abs(stakeoutSettings.NorthingTolerance) ? "!" : string.Empty;
WriteLiteral("        <td class=\"");
Write(chkd);
WriteLiteral("\">");
Write(Format.AsDistance(rd.DeltaNorthing, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");

						chkd = Math.Abs(rd.DeltaEasting) > Math.Abs(stakeoutSettings.EastingTolerance) ? "!" : string.Empty;
WriteLiteral("        <td class=\"");
Write(chkd);
WriteLiteral("\">");
Write(Format.AsDistance(rd.DeltaEasting, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
					}

WriteLiteral("\r\n");

					if (stakeoutSettings.UpperHeightLimit < rd.DeltaHeight || stakeoutSettings.LowerHeightLimit > rd.DeltaHeight)
					{
						chkd = "!";
					}
					else
					{
						chkd = string.Empty;
					}

WriteLiteral("        <td class=\"");
Write(chkd);
WriteLiteral("\">");
Write(Format.AsDistance(rd.DeltaHeight, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");

					chkd = Math.Abs(rd.DefinedChainage - rd.CurrentChainage) > Math.Abs(stakeoutSettings.ChainageTolerance) ? "!" : string.Empty;
WriteLiteral("        <td class=\"");
Write(chkd);
WriteLiteral("\">");
Write(Format.AsDistance(rd.DefinedChainage - rd.CurrentChainage, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");

					chkd = Math.Abs(rd.DeltaOffset) > Math.Abs(stakeoutSettings.OffsetTolerance) ? "!" : string.Empty;
WriteLiteral("        <td class=\"");
Write(chkd);
WriteLiteral("\">");
Write(Format.AsDistance(rd.DeltaOffset, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n        <td>");
Write(Resources.RoadStakeoutReport_CutFill);
WriteLiteral(": ");
Write(Format.AsText(!Double.IsNaN(rd.HeightDifference)
	? (rd.HeightDifference < 0 ? Resources.RoadStakeoutReport_CutFill_Cut : Resources.RoadStakeoutReport_CutFill_Fill)
	: "ERR"));
WriteLiteral("</td>\r\n");

					chkd = Math.Abs(rd.SlopeDistance) > Math.Abs(stakeoutSettings.SlopeDistanceTolerance) ? "!" : string.Empty;
WriteLiteral("        <td class=\"");
Write(chkd);
WriteLiteral("\">");
Write(Format.AsDistance(rd.SlopeDistance, settings.DistanceUnit, settings.DistanceUnitPrecision));
WriteLiteral("</td>\r\n    </tr>\r\n");

Write(Include("ReportSectionPlot", Model.WithParameters(new { Result = rd })));
				}

WriteLiteral("</table>\r\n");
			}
		}
	}
    }
    }
}
