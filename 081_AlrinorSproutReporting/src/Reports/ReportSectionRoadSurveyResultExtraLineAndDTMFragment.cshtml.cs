#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadSurveyResultExtraLineAndDTMFragment : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public override void Execute()
        {
WriteLiteral("\n");

            var vUnitSettings = Model.DynamicParameters.UnitSettings as Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings;
            var vInfrastructureSettings = Model.DynamicParameters.InfrastructureSettings as Alrinor.Sprout.Dom.Persistence.Settings.IInfrastructureSettings;
            var vRoadSurveyResult = Model.DynamicParameters.Result as Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult;

            if (vRoadSurveyResult == null)
            {
                return;
            }

            var vIsExtraLineValid = vRoadSurveyResult.ExtraLine != null && vRoadSurveyResult.ExtraLine.IsValid;
            var vIsExtraDTMValid = vRoadSurveyResult.ExtraDTM != null && vRoadSurveyResult.ExtraDTM.IsValid;

WriteLiteral("\n");

            if (vIsExtraDTMValid)
            {
                var vAdditionalReferenceDTM = (Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceDTMSurveyResult)vRoadSurveyResult.ExtraDTM;
                
WriteLiteral("<tr class=\"linkedRow dashedLinkedRow\">\n  <td class=\"tdMainContent\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_DTM_Id);

WriteLiteral("</td>\n  <td class=\"tdDesignUnit\"></td>\n  <td class=\"tdDesignValue\">");

Write(vAdditionalReferenceDTM.Name);

WriteLiteral("</td>\n  <td class=\"tdActualValue\"></td>\n  <td class=\"tdDeltaValue\"></td>\n</tr>" +
"\n<tr class=\"linkedRow dashedLinkedRow\">\n  <td class=\"tdMainContent\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_DTM_Height);

WriteLiteral("</td>\n  <td class=\"tdDesignUnit\">");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\n  <td class=\"tdDesignValue\">");

Write(Format.AsDistance(vAdditionalReferenceDTM.DTMHeight, vUnitSettings.DistanceUnit, vUnitSettings.DistanceUnitPrecision));

WriteLiteral("</td>\n  <td class=\"tdActualValue\"></td>\n  <td class=\"tdDeltaValue\"></td>\n</tr>" +
"\n<tr class=\"linkedRow dashedLinkedRow\">\n  <td class=\"tdMainContent\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_DTM_HeightDiff);

WriteLiteral("</td>\n  <td class=\"tdDesignUnit\">");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\n  <td class=\"tdDesignValue\">");

Write(Format.AsDistance(vAdditionalReferenceDTM.DeltaHeightDTM, vUnitSettings.DistanceUnit, vUnitSettings.DistanceUnitPrecision));

WriteLiteral("</td>\n  <td class=\"tdActualValue\"></td>\n  <td class=\"tdDeltaValue\"></td>\n</tr>\n");

WriteLiteral("<tr class=\"linkedRow dashedLinkedRow\">\n  <td class=\"tdMainContent\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_DTM_FlowDirection);

WriteLiteral("</td>\n  <td class=\"tdDesignUnit\">");

Write(Abbreviation.ForAngle);

WriteLiteral("</td>\n  <td class=\"tdDesignValue\">");

Write(Format.AsAngle(vAdditionalReferenceDTM.FlowDirection, vUnitSettings.AngularUnit, vUnitSettings.AngularUnitPrecision, false));

WriteLiteral("</td>\n  <td class=\"tdActualValue\"></td>\n  <td class=\"tdDeltaValue\"></td>\n</tr>" +
"\n<tr class=\"linkedRow dashedLinkedRow\">\n  <td class=\"tdMainContent\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_DTM_FlowRatio);

WriteLiteral("</td>\n  <td class=\"tdDesignUnit\">");

Write(Abbreviation.ForSlope);

WriteLiteral("</td>\n  <td class=\"tdDesignValue\">");

Write(Format.AsSlope(vAdditionalReferenceDTM.FlowRatio, vUnitSettings.SlopeUnit, vUnitSettings.SlopeUnitPrecision, vUnitSettings.AngularUnit, false));

WriteLiteral("</td>\n  <td class=\"tdActualValue\"></td>\n  <td class=\"tdDeltaValue\"></td>\n</tr>\n");

            }
            
WriteLiteral("\n");

            if (vIsExtraLineValid)
            {
                var vAdditionalReferenceLine = (Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceLinmiviLorResult)vRoadSurveyResult.ExtraLine;

WriteLiteral("<tr class=\"linkedRow dashedLinkedRow\">\n  <td class=\"tdMainContent\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_AdditionalLine_Id);

WriteLiteral("</td>\n  <td class=\"tdDesignUnit\"></td>\n  <td class=\"tdDesignValue\">");

Write(vAdditionalReferenceLine.Name);

WriteLiteral("</td>\n  <td class=\"tdActualValue\"></td>\n  <td class=\"tdDeltaValue\"></td>\n</tr>" +
"\n<tr class=\"linkedRow dashedLinkedRow\">\n  <td class=\"tdMainContent\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_AdditionalLine_Chainage);

WriteLiteral("</td>\n  <td class=\"tdDesignUnit\">");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\n  <td class=\"tdDesignValue\">");

Write(Format.AsChainage(vAdditionalReferenceLine.Chainage, vUnitSettings.DistanceUnit, vInfrastructureSettings.StationLabelPrecision, vInfrastructureSettings.StationLabelFormat, vInfrastructureSettings.StationLabelCharacter, false));

WriteLiteral("</td>\n  <td class=\"tdActualValue\"></td>\n  <td class=\"tdDeltaValue\"></td>\n</tr>" +
"\n<tr class=\"linkedRow dashedLinkedRow\">\n  <td class=\"tdMainContent\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_AdditionalLine_HorizontalOffset);

WriteLiteral("</td>\n  <td class=\"tdDesignUnit\">");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\n  <td class=\"tdDesignValue\">");

Write(Format.AsDistance(vAdditionalReferenceLine.ActualHorizontalOffset, vUnitSettings.DistanceUnit, vUnitSettings.DistanceUnitPrecision));

WriteLiteral("</td>\n  <td class=\"tdActualValue\"></td>\n  <td class=\"tdDeltaValue\"></td>\n</tr>\n");

WriteLiteral("<tr class=\"linkedRow dashedLinkedRow\">\n  <td class=\"tdMainContent\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_AdditionalLine_HeightDiff);

WriteLiteral("</td>\n  <td class=\"tdDesignUnit\">");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\n  <td class=\"tdDesignValue\">");

Write(Format.AsDistance(vAdditionalReferenceLine.ActualVerticalOffset, vUnitSettings.DistanceUnit, vUnitSettings.DistanceUnitPrecision));

WriteLiteral("</td>\n  <td class=\"tdActualValue\"></td>\n  <td class=\"tdDeltaValue\"></td>\n</tr>" +
"\n<tr class=\"linkedRow dashedLinkedRow\">\n  <td class=\"tdMainContent\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_AdditionalLine_CrossOffset);

WriteLiteral("</td>\n  <td class=\"tdDesignUnit\">");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\n  <td class=\"tdDesignValue\">");

Write(Format.AsDistance(vAdditionalReferenceLine.DefinedHorizontalOffset, vUnitSettings.DistanceUnit, vUnitSettings.DistanceUnitPrecision));

WriteLiteral("</td>\n  <td class=\"tdActualValue\"></td>\n  <td class=\"tdDeltaValue\"></td>\n</tr>\n");

WriteLiteral("<tr class=\"linkedRow dashedLinkedRow\">\n  <td class=\"tdMainContent\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_AdditionalLine_HeightOffset);

WriteLiteral("</td>\n  <td class=\"tdDesignUnit\">");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\n  <td class=\"tdDesignValue\">");

Write(Format.AsDistance(vAdditionalReferenceLine.DefinedVerticalOffset, vUnitSettings.DistanceUnit, vUnitSettings.DistanceUnitPrecision));

WriteLiteral("</td>\n  <td class=\"tdActualValue\"></td>\n  <td class=\"tdDeltaValue\"></td>\n</tr>\n");

            }
        }
    }
}
#pragma warning restore 1591
