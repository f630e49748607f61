namespace Alrinor.Sprout.Reporting.Reports
{
    using System.CodeDom.Compiler;
    using System.Linq;
    
    #line 1 "B:\_SproutDev\SproutReporting\App\Reports\ReportSectionTraverseComputedBefore.cshtml"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    #line 2 "B:\_SproutDev\SproutReporting\App\Reports\ReportSectionTraverseComputedBefore.cshtml"
    using Alrinor.Sprout.Math;
    
    #line default
    #line hidden
    #line 3 "B:\_SproutDev\SproutReporting\App\Reports\ReportSectionTraverseComputedBefore.cshtml"
    using Alrinor.Sprout.Math.Units;
    
    #line default
    #line hidden
    #line 4 "B:\_SproutDev\SproutReporting\App\Reports\ReportSectionTraverseComputedBefore.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    #line 5 "B:\_SproutDev\SproutReporting\App\Reports\ReportSectionTraverseComputedBefore.cshtml"
    using Alrinor.Sprout.Dom.Tps.Applications;
    
    #line default
    #line hidden
    #line 6 "B:\_SproutDev\SproutReporting\App\Reports\ReportSectionTraverseComputedBefore.cshtml"
    using Alrinor.Sprout.Dom.Cache;
    
    #line default
    #line hidden
    #line 7 "B:\_SproutDev\SproutReporting\App\Reports\ReportSectionTraverseComputedBefore.cshtml"
    using Alrinor.Sprout.Dom.Adjustment;
    
    #line default
    #line hidden
    #line 8 "B:\_SproutDev\SproutReporting\App\Reports\ReportSectionTraverseComputedBefore.cshtml"
    using Alrinor.Sprout.Workspace.Project;
    
    #line default
    #line hidden
    #line 11 "B:\_SproutDev\SproutReporting\App\Reports\ReportSectionTraverseComputedBefore.cshtml"
    using Alrinor.Sprout.Reporting.Properties;
    
    #line default
    #line hidden
    
    #line 13 "B:\_SproutDev\SproutReporting\App\Reports\ReportSectionTraverseComputedBefore.cshtml"
    
    #line default
    #line hidden
    using global::RazorEngine.Templating;
    using global::Alrinor.Sprout.Data.Template;
    using global::Alrinor.Sprout.Dom.Persistence.Settings;
    
    [GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTraverseComputedBefore : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            this.WriteLiteral("\r\n");
            this.WriteLiteral("\r\n");

            TPSTraverseApplication traverse = Model.DynamicParameters.Traverse;

            IAdjustmentResult adjustmentResult = Model.DynamicParameters.AdjustmentResult;
            IAdjustmentKernelResult adjustmentKernelResult = Model.DynamicParameters.AdjustmentKernelResult;

            double appliedScaleFactor;
            bool scaleFactorCorrectionUsed;

            List<TPSTraverseSetup> traverseSetups = traverse.TraverseSetups.OfType<TPSTraverseSetup>().ToList();

            IUnitSettings unitSettings = (IUnitSettings)Model.ProjectSettings.UnitSettings;

            scaleFactorCorrectionUsed = traverse.IsScaleFactorCorrectionUsed(adjustmentResult);
            appliedScaleFactor = traverse.GetAppliedScaleFactor(adjustmentResult, adjustmentKernelResult);

            this.WriteLiteral(@"

<h2>");
            Write(Resources.TraverseReport_ComputedBefore);
            this.WriteLiteral("</h2>\r\n");

            TPSTraverseSetup startStation;
            TPSTraverseSetup endStation;

            TechnicalPoint startPoint;
            TechnicalPoint endPoint;

            if (traverseSetups.Count > 0)
            {
                startStation = traverseSetups.First();
                endStation = traverseSetups.Last();

                startPoint = startStation.InstrumentSetup == null ? null : Model.Content.AbstractPointToHighestTechnicalPoint[startStation.InstrumentSetup.TechnicalPoint.AbstractPoint];
                endPoint = endStation.InstrumentSetup == null ? null : Model.Content.AbstractPointToHighestTechnicalPoint[endStation.InstrumentSetup.TechnicalPoint.AbstractPoint];
            }
            else
            {
                startStation = null;
                endStation = null;

                startPoint = null;
                endPoint = null;
            }

            this.WriteLiteral("<table>\r\n    <tr>\r\n        <th></th>\r\n        <th></th>\r\n        <th>");
            Write(Resources.TraverseReport_PointRole);
            this.WriteLiteral("</th>\r\n        <th>");
            Write(Model.OrdinateProvider.FirstHeader);
            this.WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            this.WriteLiteral("]</th>\r\n        <th>");
            Write(Model.OrdinateProvider.SecondHeader);
            this.WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            this.WriteLiteral("]</th>\r\n        <th>");
            Write(Model.OrdinateProvider.ThirdHeader);
            this.WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            this.WriteLiteral("]</th>\r\n        <th>");
            Write(Resources.TraverseReport_Azimuth);
            this.WriteLiteral(" [");
            Write(Abbreviation.ForAngle);
            this.WriteLiteral("]</th>\r\n    </tr>\r\n    <tr>\r\n        <td>");
            Write(Resources.TraverseReport_StartBacksight);
            this.WriteLiteral("</td>\r\n");

            if (startStation == null)
            {
                this.WriteLiteral("        <td></td>\r\n");
            }
            else
            {
                this.WriteLiteral("        <td>");
                Write(startStation.Backsight.Target.TechnicalPoint.AbstractPoint.PointId);
                this.WriteLiteral("</td>\r\n");
            }

            this.WriteLiteral("    </tr>\r\n    <tr>\r\n        <td>");
            Write(Resources.TraverseReport_StartStation);
            this.WriteLiteral("</td>\r\n");

            if (startPoint == null)
            {
                this.WriteLiteral("        <td></td>\r\n");
                this.WriteLiteral("        <td></td>\r\n");
                this.WriteLiteral("        <td></td>\r\n");
                this.WriteLiteral("        <td></td>\r\n");
                this.WriteLiteral("        <td></td>\r\n");
            }
            else
            {
                this.WriteLiteral("        <td>");
                Write(startPoint.AbstractPoint.PointId);
                this.WriteLiteral("</td>\r\n");
                this.WriteLiteral("        <td>");
                Write(Format.AsEnum(startPoint.PointRole));
                this.WriteLiteral("</td>\r\n");
                this.WriteLiteral("        <td>");
                Write(Format.AsDistance(Model.OrdinateProvider.GetFirstValue(startPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                this.WriteLiteral("</td>\r\n");
                this.WriteLiteral("        <td>");
                Write(Format.AsDistance(Model.OrdinateProvider.GetSecondValue(startPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                this.WriteLiteral("</td>\r\n");
                this.WriteLiteral("        <td>");
                Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(startPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                this.WriteLiteral("</td>\r\n");
            }

            this.WriteLiteral("        <td>");
            Write(Format.AsAngle(Traverse.CalculateStartAzimuth(traverse), unitSettings.AngularUnit, unitSettings.AngularUnitPrecision));
            this.WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");
            Write(Resources.TraverseReport_EndStation);
            this.WriteLiteral("</td>\r\n");

            if (endPoint == null)
            {
                this.WriteLiteral("        <td></td>\r\n");
                this.WriteLiteral("        <td></td>\r\n");
                this.WriteLiteral("        <td></td>\r\n");
                this.WriteLiteral("        <td></td>\r\n");
                this.WriteLiteral("        <td></td>\r\n");
            }
            else
            {
                this.WriteLiteral("        <td>");
                Write(endPoint.AbstractPoint.PointId);
                this.WriteLiteral("</td>\r\n");
                this.WriteLiteral("        <td>");
                Write(Format.AsEnum(endPoint.PointRole));
                this.WriteLiteral("</td>\r\n");
                this.WriteLiteral("        <td>");
                Write(Format.AsDistance(Model.OrdinateProvider.GetFirstValue(endPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                this.WriteLiteral("</td>\r\n");
                this.WriteLiteral("        <td>");
                Write(Format.AsDistance(Model.OrdinateProvider.GetSecondValue(endPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                this.WriteLiteral("</td>\r\n");
                this.WriteLiteral("        <td>");
                Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(endPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                this.WriteLiteral("</td>\r\n");
            }

            this.WriteLiteral("        <td>");
            Write(Format.AsAngle(Traverse.CalculateEndAzimuth(traverse), unitSettings.AngularUnit, unitSettings.AngularUnitPrecision));
            this.WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <td>");
            Write(Resources.TraverseReport_EndForesight);
            this.WriteLiteral("</td>\r\n");

            if (endStation == null)
            {
                this.WriteLiteral("        <td></td>\r\n");
            }
            else
            {
                this.WriteLiteral("        <td>");
                Write(endStation.Foresight.Target.TechnicalPoint.AbstractPoint.PointId);
                this.WriteLiteral("</td>\r\n");
            }

            this.WriteLiteral("    </tr>\r\n</table>\r\n<table>\r\n    <tr>\r\n        <th>");
            Write(Resources.TraverseReport_Station);
            this.WriteLiteral("</th>\r\n        <th>");
            Write(Resources.TraverseReport_Azimuth);
            this.WriteLiteral(" [");
            Write(Abbreviation.ForAngle);
            this.WriteLiteral("]</th>\r\n        <th>");
            Write(Resources.TraverseReport_HorizontalDistance_Abbreviated);
            this.WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            this.WriteLiteral("]</th>\r\n        <th>");
            Write(Resources.TraverseReport_VerticalDistanceShort);
            this.WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            this.WriteLiteral("]</th>\r\n        <th>");
            Write(Model.OrdinateProvider.FirstHeader);
            this.WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            this.WriteLiteral("]</th>\r\n        <th>");
            Write(Model.OrdinateProvider.SecondHeader);
            this.WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            this.WriteLiteral("]</th>\r\n        <th>");
            Write(Model.OrdinateProvider.ThirdHeader);
            this.WriteLiteral(" [");
            Write(Abbreviation.ForDistance);
            this.WriteLiteral("]</th>\r\n    </tr>\r\n");

            foreach (TPSTraverseSetup setup in traverseSetups)
            {
                this.WriteLiteral("    <tr>\r\n");

                if (setup.InstrumentSetup == null)
                {
                    this.WriteLiteral("                <td>");
                    Write(Traverse.UnknownTraverseSetup);
                    this.WriteLiteral("</td>\r\n");
                }
                else
                {
                    this.WriteLiteral("                <td>");
                    Write(setup.PointId());
                    this.WriteLiteral("</td>\r\n");
                }

                this.WriteLiteral("        <td>");
                Write(Format.AsAngle(Traverse.CalculatePreliminarySetupAzimuth(traverse, setup), unitSettings.AngularUnit, unitSettings.AngularUnitPrecision));
                this.WriteLiteral("</td>\r\n");

                if (scaleFactorCorrectionUsed)
                {
                    this.WriteLiteral("                <td>");
                    Write(Format.AsDistance(Traverse.GetSetupForesightHorizontalDistance(setup) / appliedScaleFactor, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    this.WriteLiteral("</td>\r\n");
                }
                else
                {
                    this.WriteLiteral("                <td>");
                    Write(Format.AsDistance(Traverse.GetSetupForesightHorizontalDistance(setup), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    this.WriteLiteral("</td>\r\n");
                }

                this.WriteLiteral("        <td>");
                Write(Format.AsDistance(Traverse.GetSetupForesightHeightDifference(setup), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                this.WriteLiteral("</td>\r\n");

                if (setup.Result != null)
                {
                    this.WriteLiteral("                <td>");
                    Write(Format.AsDistance(Model.OrdinateProvider.GetFirstValue(setup.Result.AdjustedPoint.DataSource, setup.Result.PreliminaryPosition), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    this.WriteLiteral("</td>\r\n");
                    this.WriteLiteral("                <td>");
                    Write(Format.AsDistance(Model.OrdinateProvider.GetSecondValue(setup.Result.AdjustedPoint.DataSource, setup.Result.PreliminaryPosition), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    this.WriteLiteral("</td>\r\n");
                    this.WriteLiteral("                <td>");
                    Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(setup.Result.AdjustedPoint.DataSource, setup.Result.PreliminaryPosition), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    this.WriteLiteral("</td>\r\n");
                }
                else
                {
                    this.WriteLiteral("                <td>");
                    Write("-");
                    this.WriteLiteral("</td>\r\n");
                    this.WriteLiteral("                <td>");
                    Write("-");
                    this.WriteLiteral("</td>\r\n");
                    this.WriteLiteral("                <td>");
                    Write("-");
                    this.WriteLiteral("</td>\r\n");
                }

                this.WriteLiteral("    </tr>\r\n");
            }

            this.WriteLiteral("</table>\r\n");
        }
    }
}
#pragma warning restore 1591
