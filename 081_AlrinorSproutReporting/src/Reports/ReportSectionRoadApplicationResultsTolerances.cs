namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"

    #line default
    #line hidden

    #line 2 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
    using Alrinor.Sprout.Reporting.Properties;

    #line default
    #line hidden

    #line 3 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
    using Alrinor.Sprout.Dom.Persistence.Settings;

    #line default
    #line hidden

    #line 4 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
    using Alrinor.Sprout.Data.Template;

    #line default
    #line hidden

    #line 5 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
    using Alrinor.Sprout.Math;

    #line default
    #line hidden

    /// <summary>
    /// This class represents a specific report template.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadApplicationResultsTolerances : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public override void Execute()
        {
            this.WriteLiteral("\r\n");

            #line 7 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
   
    IUnitSettings units = this.Model.DynamicParameters.UnitSettings as IUnitSettings;
    IStakeoutSettings tolerances = this.Model.DynamicParameters.StakeoutSettings as IStakeoutSettings;
    int coordinateOrder = (this.Model.OrdinateProvider != null ? (int)this.Model.OrdinateProvider.CoordinateOrder : 0);

            
            #line default
            #line hidden
            this.WriteLiteral("{\r\n  \"");

            #line 13 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
Write(Resources.StakeoutPointsReport_TolerancesSettings);

            #line default
            #line hidden
            this.WriteLiteral("\": [\r\n    {\r\n      ");

            #line 15 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 if(coordinateOrder==0){

            #line default
            #line hidden
            this.WriteLiteral("\"");

            #line 15 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 Write(Resources.StakeoutPointsReport_Delta);
 Write(Resources.StakeoutPointsReport_Easting);

            #line default
            #line hidden
            this.WriteLiteral("\": ");
            this.WriteLiteral("\"");

            #line 15 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
                   Write(Format.AsDistance(tolerances.EastingTolerance, units.DistanceUnit, units.DistanceUnitPrecision, true));

            #line default
            #line hidden
            this.WriteLiteral("\",");

            #line 15 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 } else {

            #line default
            #line hidden
            this.WriteLiteral("\"");

            #line 16 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 Write(Resources.StakeoutPointsReport_Delta);
 Write(Resources.StakeoutPointsReport_Northing);

            #line default
            #line hidden
            this.WriteLiteral("\": ");
            this.WriteLiteral("\"");

            #line 16 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
                    Write(Format.AsDistance(tolerances.NorthingTolerance, units.DistanceUnit, units.DistanceUnitPrecision, true));

            #line default
            #line hidden
            this.WriteLiteral("\",");

            #line 16 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 }

            #line default
            #line hidden
            this.WriteLiteral("\r\n      \"");

            #line 17 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 Write(Resources.StakeoutPointsReport_Delta);
 Write(Resources.StakeoutPointsReport_2D);

            #line default
            #line hidden
            this.WriteLiteral("\": \"");

            #line 17 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
                   Write(Format.AsDistance(tolerances.HorizontalDistanceTolerance, units.DistanceUnit, units.DistanceUnitPrecision, true));

            #line default
            #line hidden
            this.WriteLiteral("\",\r\n      ");

            #line 18 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 if(coordinateOrder==0){

            #line default
            #line hidden
            this.WriteLiteral("\"");

            #line 18 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 Write(Resources.StakeoutPointsReport_Delta);
 Write(Resources.StakeoutPointsReport_Northing);

            #line default
            #line hidden
            this.WriteLiteral("\": ");
            this.WriteLiteral("\"");

            #line 18 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
                    Write(Format.AsDistance(tolerances.NorthingTolerance, units.DistanceUnit, units.DistanceUnitPrecision, true));

            #line default
            #line hidden
            this.WriteLiteral("\",");

            #line 18 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 } else {

            #line default
            #line hidden
            this.WriteLiteral("\"");

            #line 19 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 Write(Resources.StakeoutPointsReport_Delta);
 Write(Resources.StakeoutPointsReport_Easting);

            #line default
            #line hidden
            this.WriteLiteral("\": ");
            this.WriteLiteral("\"");

            #line 19 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
                   Write(Format.AsDistance(tolerances.EastingTolerance, units.DistanceUnit, units.DistanceUnitPrecision, true));

            #line default
            #line hidden
            this.WriteLiteral("\",");

            #line 19 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 }

            #line default
            #line hidden
            this.WriteLiteral("\r\n      \"");

            #line 21 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 Write(Resources.StakeoutPointsReport_Delta);
 Write(Resources.StakeoutPointsReport_3D);

            #line default
            #line hidden
            this.WriteLiteral("\": \"");

            #line 21 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
                   Write(Format.AsDistance(tolerances.SlopeDistanceTolerance, units.DistanceUnit, units.DistanceUnitPrecision, true));

            #line default
            #line hidden
            this.WriteLiteral("\",\r\n      \"");

            #line 22 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 Write(Resources.StakeoutPointsToleranceReport_LowerHeightLimit);

            #line default
            #line hidden
            this.WriteLiteral("\": \"");

            #line 22 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
                        Write(Format.AsDistance(tolerances.LowerHeightLimit, units.DistanceUnit, units.DistanceUnitPrecision, true));

            #line default
            #line hidden
            this.WriteLiteral("\",\r\n");

            #line 23 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 if (InfrastructureSettings.Default.StationLabelKind == InfrastructureStationLabelKind.Absolute){

            #line default
            #line hidden
            this.WriteLiteral("      \"");

            #line 23 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 Write(Resources.StakeoutPointsReport_Delta);
 Write(Resources.StakeoutPointsToleranceReport_Station);

            #line default
            #line hidden
            this.WriteLiteral("\": ");

            #line 23 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 } else {

            #line default
            #line hidden
            this.WriteLiteral("      \"");

            #line 24 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 Write(Resources.StakeoutPointsReport_Delta);
 Write(Resources.StakeoutPointsToleranceReport_Chainage);

            #line default
            #line hidden
            this.WriteLiteral("\": ");

            #line 24 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 }

            #line default
            #line hidden
            this.WriteLiteral("\"");

            #line 25 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
                        Write(Format.AsDistance(tolerances.ChainageTolerance, units.DistanceUnit, units.DistanceUnitPrecision, true));

            #line default
            #line hidden
            this.WriteLiteral("\",\r\n      \"");

            #line 26 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 Write(Resources.StakeoutPointsToleranceReport_UpperHeightLimit);

            #line default
            #line hidden
            this.WriteLiteral("\": \"");

            #line 26 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
                        Write(Format.AsDistance(tolerances.UpperHeightLimit, units.DistanceUnit, units.DistanceUnitPrecision, true));

            #line default
            #line hidden
            this.WriteLiteral("\",\r\n\r\n      \"");

            #line 28 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
 Write(Resources.StakeoutPointsReport_Delta);
 Write(Resources.StakeoutPointsReport_Offset);

            #line default
            #line hidden
            this.WriteLiteral("\": \"");

            #line 28 "..\..\Reporting\Reports\ReportSectionRoadApplicationResultsTolerances.cshtml"
                   Write(Format.AsDistance(tolerances.OffsetTolerance, units.DistanceUnit, units.DistanceUnitPrecision, true));

            #line default
            #line hidden
            this.WriteLiteral("\"\r\n    }\r\n  ]\r\n}\r\n");

        }
#pragma warning restore 1591
    }
}
#pragma warning restore 1591
