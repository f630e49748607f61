namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Reporting.Properties;
    using Microsoft.CSharp.RuntimeBinder;
    using RazorEngine.Templating;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadStakeoutResultExtraLineAndDTMFragment : ReportTemplateBase<ReportTemplateModel>
    {
        #pragma warning disable 1591
        
        public override void Execute()
        {
WriteLiteral("\r\n     ");

            IUnitSettings unitSettings = ((dynamic)Model.DynamicParameters).AdvancedSettings as IUnitSettings;
            IInfrastructureSettings infrastructureSettings = ((dynamic)Model.DynamicParameters).AdvancedSettings as IInfrastructureSettings;
            IRoadSurveyResult survey_result = ((dynamic)Model.DynamicParameters).RoadSurveyResult as IRoadSurveyResult;

            if (survey_result != null)
            {
                bool has_line = survey_result.ExtraLine != null && survey_result.ExtraLine.IsValid;
                bool has_dtm = survey_result.ExtraDTM != null && survey_result.ExtraDTM.IsValid;

WriteLiteral("\r\n\r\n\r\n");



    if (has_line)
    {
        IRoadReferenceLinmiviLorResult additional_line = survey_result.ExtraLine as IRoadReferenceLinmiviLorResult;

WriteLiteral("\r\n");



            
            #line 47 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Resources.RoadStakeoutReport_AdditionalLine_Id);

            
            #line default
            #line hidden
WriteLiteral("\r\n");



            
            #line 48 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
     Write(additional_line.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n");



            
            #line 50 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Resources.RoadStakeoutReport_AdditionalLine_Chainage);

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");



            
            #line 52 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
WriteLiteral(" ");



            
            #line 52 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
     Write(Format.AsChainage(additional_line.Chainage, unitSettings.DistanceUnit, infrastructureSettings.StationLabelPrecision, infrastructureSettings.StationLabelFormat, infrastructureSettings.StationLabelCharacter, false));

            
            #line default
            #line hidden
WriteLiteral("\r\n");



            
            #line 53 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Resources.RoadStakeoutReport_AdditionalLine_HorizontalOffset);

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");



            
            #line 55 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
WriteLiteral(" ");



            
            #line 55 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
     Write(Format.AsDistance(additional_line.ActualHorizontalOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n");



            
            #line 56 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Resources.RoadStakeoutReport_AdditionalLine_HeightDiff);

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");



            
            #line 58 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
WriteLiteral(" ");



            
            #line 58 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
     Write(Format.AsDistance(additional_line.ActualVerticalOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("\r\n");



            
            #line 59 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Resources.RoadStakeoutReport_AdditionalLine_CrossOffset);

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");



            
            #line 61 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
WriteLiteral(" ");



            
            #line 61 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
     Write(Format.AsDistance(additional_line.DefinedHorizontalOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n");



            
            #line 62 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Resources.RoadStakeoutReport_AdditionalLine_HeightOffset);

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");



            
            #line 64 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
WriteLiteral(" ");



            
            #line 64 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
     Write(Format.AsDistance(additional_line.DefinedVerticalOffset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n");



    }

WriteLiteral("\r\n");



    if (has_dtm)
    {
        IRoadReferenceDTMSurveyResult dtm_result = (IRoadReferenceDTMSurveyResult)survey_result.ExtraDTM;

WriteLiteral("\r\n");



            
            #line 65 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Resources.RoadStakeoutReport_DTM_Id);

            
            #line default
            #line hidden
WriteLiteral("\r\n");



            
            #line 66 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
     Write(dtm_result.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n");



            
            #line 67 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Resources.RoadStakeoutReport_DTM_Height);

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");



            
            #line 69 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
WriteLiteral(" ");



            
            #line 69 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
     Write(Format.AsDistance(dtm_result.DTMHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n");



            
            #line 70 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Resources.RoadStakeoutReport_DTM_HeightDiff);

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");



            
            #line 72 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
WriteLiteral(" ");



            
            #line 72 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
     Write(Format.AsDistance(dtm_result.DeltaHeightDTM, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("\r\n");



            
            #line 73 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Resources.RoadStakeoutReport_DTM_FlowDirection);

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");



            
            #line 76 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Abbreviation.ForAngle);

            
            #line default
            #line hidden
WriteLiteral(" ");



            
            #line 75 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
     Write(Format.AsAngle(dtm_result.FlowDirection, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));

            
            #line default
            #line hidden
WriteLiteral("\r\n");



            
            #line 77 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Resources.RoadStakeoutReport_DTM_FlowRatio);

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");



            
            #line 79 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
Write(Abbreviation.ForSlope);

            
            #line default
            #line hidden
WriteLiteral(" ");



            
            #line 79 "PlumbingReport_RoadStakeoutReportBook_RoadStakeoutReport.cshtml"
     Write(Format.AsSlope(dtm_result.FlowRatio, unitSettings.SlopeUnit, unitSettings.SlopeUnitPrecision, unitSettings.AngularUnit, false));

            
            #line default
            #line hidden
WriteLiteral("\r\n");



    }
            }
        }
            #pragma warning restore 1591

    }
}
