#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extended.Tps;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Reporting.Properties;
    using RazorEngine.Templating;

    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTraverse : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionTraverse()
        {
        }

        public override void Execute()
        {
WriteLiteral("\n");

    TPSTraverseApplication traverse = Model.DynamicParameters.Traverse;
    AdjustmentResult adjustmentResult = Model.DynamicParameters.AdjustmentResult;
    AdjustmentKernelResult kernelResult = Model.DynamicParameters.KernelResult;
    var extendedTraverse = new ExtendedTPSTraverseApplication(traverse, Model.Content, Model.OrdinateProvider, Model.TransformationSetProvider);

    var isVBD = traverse.Parameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.VBD;
    var isWeightedVBD = traverse.Parameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.VBDCombined;
    var unitSettings = Model.ProjectSettings.UnitSettings;

    var appliedScaleFactor = traverse.GetAppliedScaleFactor(adjustmentResult, kernelResult);

    if (isVBD)
    {
WriteLiteral("<table class=\"kernel\">\n<tr>\n<td>");
Write(Resources.AdjustmentReport_ProcessingKernel);
WriteLiteral("</td>\n<td>");
Write(Resources.AdjustmentReport_ProcessingKernel_Name);
WriteLiteral("</td>\n</tr>\n<tr>\n<td colspan=\"2\">");
Write(Resources.AdjustmentReport_ProcessingKernel_Copyright);
WriteLiteral("</td>\n</tr>\n<tr>\n<td colspan=\"2\" class=\"license\">");
Write(Resources.AdjustmentReport_ProcessingKernel_LicensedTo);
WriteLiteral("</td>\n</tr>\n</table>\n");
    }

WriteLiteral("<h3>");
Write(Resources.TraverseReport_TraverseDetails);
WriteLiteral("</h3>\n<table class=\"properties\">\n<tr>\n<td>");
Write(Resources.TraverseReport_TraverseID);
WriteLiteral("</td>\n<td>");
Write(traverse.TraverseId);
WriteLiteral("</td>\n</tr>\n<tr>\n<td>");
Write(Resources.TraverseReport_TimeAndDate);
WriteLiteral("</td>\n<td>");
Write(Format.AsDateTime(traverse.DateTime));
WriteLiteral("</td>\n</tr>\n<tr>\n<td>");
Write(Resources.TraverseReport_Operator);
WriteLiteral("</td>\n<td>");
Write(traverse.Operator);
WriteLiteral("</td>\n</tr>\n<tr>\n<td>");
Write(Resources.TraverseReport_Description);
WriteLiteral("</td>\n<td>");
Write(traverse.Description);
WriteLiteral("</td>\n</tr>\n<tr>\n<td>");
Write(Resources.TraverseReport_TraverseTechnique);
WriteLiteral("</td>\n<td>");
Write(Traverse.GetTechnique(traverse));
WriteLiteral("</td>\n</tr>\n<tr>\n<td>");
Write(Resources.TraverseReport_TraverseAdjustmentMethod);
WriteLiteral("</td>\n<td>");
Write(Format.AsEnum(traverse.Parameter.AdjustmentMethod));
WriteLiteral("</td>\n</tr>\n<tr>\n<td>");
Write(Resources.TraverseReport_StartPoint);
WriteLiteral("</td>\n<td>");
Write(extendedTraverse.StartPointLabel);
WriteLiteral("</td>\n</tr>\n<tr>\n<td>");
Write(Resources.TraverseReport_EndPoint);
WriteLiteral("</td>\n<td>");
Write(extendedTraverse.EndPointLabel);
WriteLiteral("</td>\n</tr>\n<tr>\n<td>");
Write(string.Format(Resources.TraverseReport_TotalLength, extendedTraverse.StartPointId, extendedTraverse.EndPointId));
WriteLiteral("</td>\n<td>");
Write(Format.AsDistance(traverse.TotalDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
WriteLiteral("</td>\n</tr>\n");

    if (!isWeightedVBD)
    {
WriteLiteral("<tr>\n<td>");
Write(Resources.TraverseReport_MisclosurePoint);
WriteLiteral("</td>\n<td>");
Write(extendedTraverse.MisclosurePointLabel);
WriteLiteral("</td>\n</tr>\n");
WriteLiteral("<tr>\n<td>");
Write(Resources.TraverseReport_StartAzimuth);
WriteLiteral("</td>\n<td>");
Write(Format.AsAngle(Traverse.CalculateStartAzimuth(traverse), unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true));
WriteLiteral("</td>\n</tr>\n");
WriteLiteral("<tr>\n<td>");
Write(Resources.TraverseReport_EndAzimuth);
WriteLiteral("</td>\n<td>");
Write(Format.AsAngle(Traverse.CalculateEndAzimuth(traverse), unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true));
WriteLiteral("</td>\n</tr>\n");
    }

    if (!isVBD)
    {
WriteLiteral("<tr>\n<td>");
Write(Resources.TraverseReport_ComputedScale);
WriteLiteral("</td>\n");
        if (double.IsNaN(appliedScaleFactor))
        {
WriteLiteral("<td>");
Write("-");
WriteLiteral("</td>\n");
        }
        else
        {
WriteLiteral("<td>");
Write(Format.AsScaleFactor(appliedScaleFactor));
WriteLiteral("</td>\n");
        }
WriteLiteral("</tr>\n");
    }

WriteLiteral("<tr>\n<td>");
Write(Resources.TraverseReport_AppliedScale);
WriteLiteral("</td>\n");
    if (traverse.Parameter.ApplyComputedScale && !double.IsNaN(appliedScaleFactor))
    {
WriteLiteral("<td>");
Write(Format.AsScaleFactor(appliedScaleFactor));
WriteLiteral("</td>\n");
    }
    else
    {
WriteLiteral("<td>");
Write("-");
WriteLiteral("</td>\n");
    }
WriteLiteral("</table>\n");

    if (traverse.Parameter.AdjustmentMethod == TPSTraverseAdjustmentMethod.VBD)
    {
        if (adjustmentResult != null)
        {
            var reportingModel = Model.WithParameters(new { Reporting = true });
Write(Include("Reports/Adjustment/AdjustmentSummary", reportingModel));
Write(Include("Reports/Adjustment/AdjustmentStatistics", reportingModel));
        }
    }
    else
    {
WriteLiteral("<h3>");
Write(Resources.TraverseReport_ProcessingParameters);
WriteLiteral("</h3>\n");
WriteLiteral("<table class=\"properties\">\n<tr>\n<td>");
Write(Resources.TraverseReport_AngleBalancing);
WriteLiteral("</td>\n");
        if (isWeightedVBD)
        {
WriteLiteral("<td>");
Write("-");
WriteLiteral("</td>\n");
        }
        else
        {
WriteLiteral("<td>");
Write(Format.AsEnum(traverse.Parameter.AngleBalanceMethod));
WriteLiteral("</td>\n");
        }
WriteLiteral("</tr>\n<tr>\n<td>");
Write(Resources.TraverseReport_HeightBalancing);
WriteLiteral("</td>\n<td>");
Write(Format.AsEnum(traverse.Parameter.HeightBalanceMethod));
WriteLiteral("</td>\n</tr>\n</table>\n");
Write(Include("Reports/Common/ProcessingParameters.cshtml", Model.WithParameters(new { Reporting = true, Traverse = extendedTraverse })));
Write(Include("Reports/Common/ProcessingParameters.cshtml", Model.WithParameters(new { Reporting = false, Traverse = extendedTraverse })));
    }

WriteLiteral("<h3>");
Write(Resources.TraverseReport_TraverseResults);
WriteLiteral("</h3>\n");

    if (!isVBD)
    {
WriteLiteral("<h4>");
Write(Resources.TraverseReport_StationCoordinates);
WriteLiteral("</h4>\n");
WriteLiteral("<table class=\"coordinates\">\n<thead>\n<tr>\n<th>");
Write(Resources.TraverseReport_Point);
WriteLiteral("</th>\n<th>");
Write(Model.OrdinateProvider.FirstHeader);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\n<th>");
Write(Model.OrdinateProvider.SecondHeader);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\n<th>");
Write(Model.OrdinateProvider.ThirdHeader);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\n<th>");
Write(Resources.TraverseReport_PointRole);
WriteLiteral("</th>\n</tr>\n</thead>\n<tbody>\n");

        foreach (ITPSTraverseSetup setup in traverse.TraverseSetups)
        {
WriteLiteral("<tr>\n");
            if (setup.InstrumentSetup != null)
            {
WriteLiteral("<td>");
Write(setup.PointId());
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number\">");
Write(Format.AsDistance(Model.OrdinateProvider.GetFirstValue(setup.InstrumentSetup.TechnicalPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number\">");
Write(Format.AsDistance(Model.OrdinateProvider.GetSecondValue(setup.InstrumentSetup.TechnicalPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number\">");
Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(setup.InstrumentSetup.TechnicalPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\n");
WriteLiteral("<td>");
Write(Format.AsEnum(setup.InstrumentSetup.TechnicalPoint.PointRole));
WriteLiteral("</td>\n");
            }
            else
            {
WriteLiteral("<td>");
Write(Traverse.UnknownTraverseSetup);
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number\">");
Write("-");
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number\">");
Write("-");
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number\">");
Write("-");
WriteLiteral("</td>\n");
WriteLiteral("<td>");
Write("-");
WriteLiteral("</td>\n");
            }
WriteLiteral("</tr>\n");
        }

WriteLiteral("</tbody>\n</table>\n");
WriteLiteral("<h4>");
Write(Resources.TraverseReport_StationDifferences);
WriteLiteral("</h4>\n");
WriteLiteral("<table class=\"differences\">\n<thead>\n<tr>\n<th></th>\n<th colspan=\"3\">");
Write(Resources.TraverseReport_AbsoluteDifferences);
WriteLiteral("</th>\n");
        if (!isWeightedVBD)
        {
WriteLiteral("<th colspan=\"3\">");
Write(Resources.TraverseReport_RelativeDifferences);
WriteLiteral("</th>\n");
        }
WriteLiteral("</tr>\n<tr>\n<th>");
Write(Resources.TraverseReport_Point);
WriteLiteral("</th>\n<th>");
Write(Resources.TraverseReport_Delta);
Write(Model.OrdinateProvider.FirstHeader);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\n<th>");
Write(Resources.TraverseReport_Delta);
Write(Model.OrdinateProvider.SecondHeader);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\n<th>");
Write(Resources.TraverseReport_Delta);
Write(Model.OrdinateProvider.ThirdHeader);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\n");
        if (!isWeightedVBD)
        {
WriteLiteral("<th>");
Write(Resources.TraverseReport_Delta);
Write(Model.OrdinateProvider.FirstHeader);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\n");
WriteLiteral("<th>");
Write(Resources.TraverseReport_Delta);
Write(Model.OrdinateProvider.SecondHeader);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\n");
WriteLiteral("<th>");
Write(Resources.TraverseReport_Delta);
Write(Model.OrdinateProvider.ThirdHeader);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\n");
        }
WriteLiteral("</tr>\n");

        foreach (ITPSTraverseSetup setup in traverse.TraverseSetups)
        {
WriteLiteral("<tr>\n");
            if (setup.InstrumentSetup != null)
            {
WriteLiteral("<td>");
Write(setup.PointId());
WriteLiteral("</td>\n");
            }
            else
            {
WriteLiteral("<td>");
Write(Traverse.UnknownTraverseSetup);
WriteLiteral("</td>\n");
            }

            if (setup.Result == null || setup.InstrumentSetup == null)
            {
WriteLiteral("<td class=\"number\">");
Write("-");
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number\">");
Write("-");
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number\">");
Write("-");
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number\">");
Write("-");
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number\">");
Write("-");
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number\">");
Write("-");
WriteLiteral("</td>\n");
            }
            else
            {
                double firstDifference = Model.OrdinateProvider.GetFirstValue(traverse.DataSource, setup.Result.AdjustedPoint.Position)
                    - (setup.InstrumentSetup.SourceTechnicalPoint != null
                        ? Model.OrdinateProvider.GetFirstValue(setup.InstrumentSetup.SourceTechnicalPoint)
                        : Model.OrdinateProvider.GetFirstValue(setup.InstrumentSetup.TechnicalPoint));
                double secondDifference = Model.OrdinateProvider.GetSecondValue(traverse.DataSource, setup.Result.AdjustedPoint.Position)
                    - (setup.InstrumentSetup.SourceTechnicalPoint != null
                        ? Model.OrdinateProvider.GetSecondValue(setup.InstrumentSetup.SourceTechnicalPoint)
                        : Model.OrdinateProvider.GetSecondValue(setup.InstrumentSetup.TechnicalPoint));
                double thirdDifference = Model.OrdinateProvider.GetThirdValue(traverse.DataSource, setup.Result.AdjustedPoint.Position)
                    - (setup.InstrumentSetup.SourceTechnicalPoint != null
                        ? Model.OrdinateProvider.GetThirdValue(setup.InstrumentSetup.SourceTechnicalPoint)
                        : Model.OrdinateProvider.GetThirdValue(setup.InstrumentSetup.TechnicalPoint));

                double firstTolerance = Model.OrdinateProvider.CoordinateOrder == CoordinateOrder.EastingNorthing
                    ? traverse.Parameter.EastingResidual
                    : traverse.Parameter.NorthingResidual;
                double secondTolerance = Model.OrdinateProvider.CoordinateOrder == CoordinateOrder.EastingNorthing
                    ? traverse.Parameter.NorthingResidual
                    : traverse.Parameter.EastingResidual;
                double heightTolerance = traverse.Parameter.HeightResidual;

                string firstClass = "in-tolerance";
                if (!double.IsNaN(firstDifference) && !double.IsNaN(firstTolerance) && System.Math.Abs(firstDifference) > System.Math.Abs(firstTolerance))
                {
                    firstClass = "out-of-tolerance";
                }
                string secondClass = "in-tolerance";
                if (!double.IsNaN(secondDifference) && !double.IsNaN(secondTolerance) && System.Math.Abs(secondDifference) > System.Math.Abs(secondTolerance))
                {
                    secondClass = "out-of-tolerance";
                }
                string thirdClass = "in-tolerance";
                if (!double.IsNaN(thirdDifference) && !double.IsNaN(heightTolerance) && System.Math.Abs(thirdDifference) > System.Math.Abs(heightTolerance))
                {
                    thirdClass = "out-of-tolerance";
                }

WriteLiteral("<td class=\"number ");
WriteLiteral(firstClass);
WriteLiteral("\">");
Write(Format.AsDistance(firstDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number ");
WriteLiteral(secondClass);
WriteLiteral("\">");
Write(Format.AsDistance(secondDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number ");
WriteLiteral(thirdClass);
WriteLiteral("\">");
Write(Format.AsDistance(thirdDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\n");

                if (!isWeightedVBD)
                {
                    double firstRelative = Model.OrdinateProvider.GetFirstValue(traverse.DataSource, setup.Result.AdjustedPoint.Position)
                        - Model.OrdinateProvider.GetFirstValue(traverse.DataSource, setup.Result.PreliminaryPosition);
                    double secondRelative = Model.OrdinateProvider.GetSecondValue(traverse.DataSource, setup.Result.AdjustedPoint.Position)
                        - Model.OrdinateProvider.GetSecondValue(traverse.DataSource, setup.Result.PreliminaryPosition);
                    double thirdRelative = Model.OrdinateProvider.GetThirdValue(traverse.DataSource, setup.Result.AdjustedPoint.Position)
                        - Model.OrdinateProvider.GetThirdValue(traverse.DataSource, setup.Result.PreliminaryPosition);

                    string firstRelativeClass = "in-tolerance";
                    if (!double.IsNaN(firstRelative) && !double.IsNaN(firstTolerance) && System.Math.Abs(firstRelative) > System.Math.Abs(firstTolerance))
                    {
                        firstRelativeClass = "out-of-tolerance";
                    }
                    string secondRelativeClass = "in-tolerance";
                    if (!double.IsNaN(secondRelative) && !double.IsNaN(secondTolerance) && System.Math.Abs(secondRelative) > System.Math.Abs(secondTolerance))
                    {
                        secondRelativeClass = "out-of-tolerance";
                    }
                    string thirdRelativeClass = "in-tolerance";
                    if (!double.IsNaN(thirdRelative) && !double.IsNaN(heightTolerance) && System.Math.Abs(thirdRelative) > System.Math.Abs(heightTolerance))
                    {
                        thirdRelativeClass = "out-of-tolerance";
                    }

WriteLiteral("<td class=\"number relative ");
WriteLiteral(firstRelativeClass);
WriteLiteral("\">");
Write(Format.AsDistance(firstRelative, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number relative ");
WriteLiteral(secondRelativeClass);
WriteLiteral("\">");
Write(Format.AsDistance(secondRelative, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\n");
WriteLiteral("<td class=\"number relative ");
WriteLiteral(thirdRelativeClass);
WriteLiteral("\">");
Write(Format.AsDistance(thirdRelative, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\n");
                }
            }
WriteLiteral("</tr>\n");
        }

WriteLiteral("</tbody>\n</table>\n");
    }

WriteLiteral("\n");

    if (isVBD && traverse.AdjustedResult != null)
    {
Write(Include("Reports/Traverse/AdjustedResultSummary"));
Write(Include("Reports/Traverse/AdjustedResultDetails"));
    }

WriteLiteral("\n");

Write(Include("Reports/Traverse/TraverseMeasurements"));

WriteLiteral("\n");

    if (!isVBD)
    {
Write(Include("Reports/Traverse/TraverseMisclosures"));
Write(Include("Reports/Traverse/TraverseCorrections"));
    }
    else if (traverse.AdjustedResult != null)
    {
Write(Include("Reports/Traverse/AdjustedResiduals"));
Write(Include("Reports/Traverse/AdjustedStatistics"));
    }

WriteLiteral("\n");

Write(Include("Reports/Traverse/TraverseFooter"));

WriteLiteral("\n");
        }
    }
}
#pragma warning restore 1591
