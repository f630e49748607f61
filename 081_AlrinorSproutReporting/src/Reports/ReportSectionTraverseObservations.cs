#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "..\..\Reports\ReportSectionTraverseObservations.cshtml"
using System;

#line default
#line hidden
#line 2 "..\..\Reports\ReportSectionTraverseObservations.cshtml"
using System.Collections.Generic;

#line default
#line hidden
#line 3 "..\..\Reports\ReportSectionTraverseObservations.cshtml"
using System.Linq;

#line default
#line hidden
#line 4 "..\..\Reports\ReportSectionTraverseObservations.cshtml"

#line default
#line hidden
#line 7 "..\..\Reports\ReportSectionTraverseObservations.cshtml"
using Alrinor.Sprout.Dom;

#line default
#line hidden
#line 8 "..\..\Reports\ReportSectionTraverseObservations.cshtml"
using Alrinor.Sprout.Dom.Persistence.Settings;

#line default
#line hidden
#line 9 "..\..\Reports\ReportSectionTraverseObservations.cshtml"
using Alrinor.Sprout.Dom.Tps;

#line default
#line hidden
#line 10 "..\..\Reports\ReportSectionTraverseObservations.cshtml"
using Alrinor.Sprout.Dom.Tps.Applications;

#line default
#line hidden
#line 11 "..\..\Reports\ReportSectionTraverseObservations.cshtml"
using Alrinor.Sprout.Geomatics.Tps;

#line default
#line hidden
#line 12 "..\..\Reports\ReportSectionTraverseObservations.cshtml"
using Alrinor.Sprout.Math.Units;

#line default
#line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Dynamic;
    using Alrinor.Sprout.Dom.Adjustment;
    using RazorEngine.Configuration;
    using RazorEngine.Text;
    using RazorEngine.Templating; 
    
    #line 1 "..\..\Reports\ReportSectionTraverseObservations.cshtml"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionTraverseObservations : ReportTemplateBase<ReportTemplateModel>
    {

#line hidden

public override void Execute()
{
WriteLiteral("\r\n");

WriteLiteral("\r\n\r\n");

    var parameters = (dynamic)Model.DynamicParameters;
    TPSTraverseApplication traverseApp = parameters.TraverseApplication;
    IAdjustmentResult adjustmentResult = parameters.AdjustmentResult;
    IAdjustmentKernelResult kernelResult = parameters.AdjustmentKernelResult;

    var traverseSetups = traverseApp.TraverseSetups.OfType<TPSTraverseSetup>().ToList();
    var crs = (IUnitSettings)Model.ProjectSettings.UnitSettings;
    var scaleFactorUsed = traverseApp.IsScaleFactorCorrectionUsed(adjustmentResult);
    var appliedScaleFactor = traverseApp.GetAppliedScaleFactor(adjustmentResult, kernelResult);
    var traverseParameter = (ITPSTraverseParameter)traverseApp.Parameter;
    var k = String.Empty;

WriteLiteral("<header style=\"margin-top:3mm; font-size:large;\">\r\n    <span>");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_TraverseObservations);

WriteLiteral("</span>\r\n</header>\r\n<hr style=\"margin: 6mm 10mm 0 10mm; border: 1px solid #aaa;\" />\r\n\r\n<div style=\"margin-left:auto;margin-right:auto; overflow-x:auto;\">\r\n    <table class=\"observationTable\">\r\n        <thead>\r\n            <tr>\r\n                <th colspan=\"14\" class=\"headerOnly\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_ReducedObservations);

WriteLiteral("</th>\r\n            </tr>\r\n            <tr>\r\n                <th class=\"first rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Station);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_InstrumentHeight);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

Write(this.Abbreviation.ForDistance);

WriteLiteral("</th>\r\n                <th class=\"rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Backsight);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Foresight);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_TargetHeight);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

Write(this.Abbreviation.ForDistance);

WriteLiteral("</th>\r\n                <th class=\"rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Horizontal);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

Write(this.Abbreviation.ForAngle);

WriteLiteral("</th>\r\n                <th class=\"rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Vertical);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

Write(this.Abbreviation.ForAngle);

WriteLiteral("</th>\r\n                <th class=\"rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_SlopeDistance_Abbreviated);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

Write(this.Abbreviation.ForDistance);

WriteLiteral("</th>\r\n                <th class=\"rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_HorizontalDistance_Abbreviated);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

Write(this.Abbreviation.ForDistance);

WriteLiteral("</th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n");

    foreach (var setup in traverseSetups)
    {
WriteLiteral("            <tr class=\"tableRow\">\r\n");

        if (setup.InstrumentSetup != null)
        {
WriteLiteral("                <td>");

            Write(setup.PointId());

WriteLiteral("</td>\r\n");

WriteLiteral("                <td>");

            Write(Format.AsDistance(((ITPSInstrumentSetup)setup.InstrumentSetup).InstrumentHeight, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n");
        }
        else
        {
WriteLiteral("                <td>");

            Write(Traverse.UnknownTraverseSetup);

WriteLiteral("</td>\r\n");

WriteLiteral("                <td>");

            Write("-");

WriteLiteral("</td>\r\n");
        }

        if (setup.Backsight != null)
        {
            if (setup.Backsight.Target != null)
            {
WriteLiteral("                <td class=\"resetname\">");

                Write(((ISetup)setup.Backsight.Target).TechnicalPoint.AbstractPoint.PointId);

WriteLiteral("</td>\r\n");

WriteLiteral("                <td></td>\r\n");

WriteLiteral("                <td>");

                Write(Format.AsDistance(SetupExtensions.ReflectorHeight((ISetup)setup.Backsight.Target), crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td></td>\r\n");

WriteLiteral("                <td></td>\r\n");

WriteLiteral("                <td>");

                Write("-");

WriteLiteral("</td>\r\n");
            }

WriteLiteral("                <td style=\"background: #fdf7f3;\">");

            Write(Format.AsAngle(setup.Backsight.HorizontalAngle, crs.AngularUnit, crs.AngularUnitPrecision, false));

WriteLiteral("</td>\r\n");

WriteLiteral("                <td style=\"background: #fdf7f3;\">");

            Write(Format.AsAngle(setup.Backsight.VerticalAngle, crs.AngularUnit, crs.AngularUnitPrecision, false));

WriteLiteral("</td>\r\n");

WriteLiteral("                <td style=\"background: #fdf7f3;\">");

            Write(Format.AsDistance(setup.Backsight.SlopeDistance, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n");

            if (scaleFactorUsed)
            {
WriteLiteral("                <td>");

                Write(Format.AsDistance(setup.Backsight.HorizontalDistance / appliedScaleFactor, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td>");

                Write(Format.AsDistance(setup.Backsight.HorizontalDistance, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n");
            }
        }
        else
        {
WriteLiteral("                <td class=\"secondClass\"></td>\r\n");

WriteLiteral("                <td class=\"secondClass\"></td>\r\n");

            for (var column = 0; column < 5; column++)
            {
WriteLiteral("                <td style=\"background: #fdf7f3;\">");

                Write("-");

WriteLiteral("</td>\r\n");
            }
        }

WriteLiteral("            </tr>\r\n");

WriteLiteral("            <tr class=\"tableRow\">\r\n                <td></td>\r\n                <td></td>\r\n");

        if (setup.Foresight != null)
        {
            if (setup.Foresight.Target != null)
            {
WriteLiteral("                <td class=\"first resetname\">");

                Write(((ISetup)setup.Foresight.Target).TechnicalPoint.AbstractPoint.PointId);

WriteLiteral("</td>\r\n");

WriteLiteral("                <td class=\"right\">");

                Write(Format.AsDistance(SetupExtensions.ReflectorHeight((ISetup)setup.Foresight.Target), crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"first resetname\"></td>\r\n");

WriteLiteral("                <td class=\"right\">");

                Write("-");

WriteLiteral("</td>\r\n");
            }

WriteLiteral("                <td>");

            Write(Format.AsAngle(setup.Foresight.HorizontalAngle, crs.AngularUnit, crs.AngularUnitPrecision, false));

WriteLiteral("</td>\r\n");

WriteLiteral("                <td>");

            Write(Format.AsAngle(setup.Foresight.VerticalAngle, crs.AngularUnit, crs.AngularUnitPrecision, false));

WriteLiteral("</td>\r\n");

WriteLiteral("                <td>");

            Write(Format.AsDistance(setup.Foresight.SlopeDistance, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n");

            if (scaleFactorUsed)
            {
WriteLiteral("                <td class=\"right\">");

                Write(Format.AsDistance(setup.Foresight.HorizontalDistance / appliedScaleFactor, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"right\">");

                Write(Format.AsDistance(setup.Foresight.HorizontalDistance, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n");
            }
        }
        else
        {
WriteLiteral("                <td></td>\r\n");

            for (var column = 0; column < 5; column++)
            {
WriteLiteral("                <td>");

                Write("-");

WriteLiteral("</td>\r\n");
            }
        }

WriteLiteral("            </tr>\r\n\r\n");
    }

WriteLiteral("        </tbody>\r\n    </table>\r\n</div>\r\n\r\n<div style=\"margin-left:auto;margin-right:auto; overflow-x:auto;\">\r\n    <table class=\"smallTextTable\">\r\n        <thead>\r\n            <tr>\r\n                <th colspan=\"6\" class=\"headerOnly\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Tolerances);

WriteLiteral("</th>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"left\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Horizontal);

WriteLiteral("</td>\r\n                <td>");

Write(Format.AsAngle(traverseParameter.HorizontalAngleResidual, crs.AngularUnit, crs.AngularUnitPrecision, true));

WriteLiteral("</td>\r\n                <td class=\"left\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Vertical);

WriteLiteral("</td>\r\n                <td>");

Write(Format.AsAngle(traverseParameter.VerticalAngleResidual, crs.AngularUnit, crs.AngularUnitPrecision, true));

WriteLiteral("</td>\r\n                <td class=\"left\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Distance);

WriteLiteral("</td>\r\n                <td>");

Write(Format.AsDistance(traverseParameter.SlopeDistanceResidual, crs.DistanceUnit, crs.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n            </tr>\r\n            <tr>\r\n                <th colspan=\"6\" class=\"headerOnly\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_ObservationReview);

WriteLiteral("</th>\r\n            </tr>\r\n            <tr>\r\n                <th class=\"first rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Setup);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_DateTime);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Backsight);

WriteLiteral("</th>\r\n");

    if (traverseParameter.UseTraverseDataReview)
    {
WriteLiteral("                <th class=\"secondHeader rowSeparator\">");

        Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_WithinLimits);

WriteLiteral("</th>\r\n");
    }
    else
    {
WriteLiteral("\r\n");
    }

WriteLiteral("            </tr>\r\n");

    foreach (var setup in traverseSetups)
    {
WriteLiteral("            <tr class=\"tableRow\">\r\n");

        if (setup.InstrumentSetup != null)
        {
WriteLiteral("                <td class=\"resetname\">");

            Write(setup.PointId());

WriteLiteral("</td>\r\n");

WriteLiteral("                <td class=\"resetname\">");

            Write(Format.AsDateTime(((ISetup)setup.InstrumentSetup).DateTime));

WriteLiteral("</td>\r\n");
        }
        else
        {
WriteLiteral("                <td class=\"resetname\">");

            Write(Traverse.UnknownTraverseSetup);

WriteLiteral("</td>\r\n");

WriteLiteral("                <td class=\"resetname\">");

            Write("-");

WriteLiteral("</td>\r\n");
        }

        if (setup.Backsight != null && setup.Backsight.Target != null)
        {
WriteLiteral("                <td class=\"resetname\">");

            Write(((ISetup)setup.Backsight.Target).TechnicalPoint.AbstractPoint.PointId);

WriteLiteral("</td>\r\n");
        }
        else
        {
WriteLiteral("                <td class=\"resetname\">");

            Write("-");

WriteLiteral("</td>\r\n");
        }

        if (traverseParameter.UseTraverseDataReview)
        {
WriteLiteral("                <td style=\"text-align:center\">");

            if (Traverse.IsSetupAngleToleranceMet(setup))
            {
WriteLiteral("&#10003;");
            }
            else
            {
WriteLiteral("&#10007;");
            }

WriteLiteral("</td>\r\n");
        }
        else
        {
WriteLiteral("                \r\n");
        }

WriteLiteral("            </tr>\r\n\r\n");
    }

WriteLiteral("        </tbody>\r\n    </table>\r\n</div>\r\n\r\n<div style=\"margin-left:2mm;margin-right:auto;font-size:16px; overflow-x:auto;\">\r\n");

    foreach (var setup in traverseSetups)
    {
WriteLiteral("    <table class=\"smallTextTable\">\r\n        <thead>\r\n            <tr>\r\n                <th class=\"headerOnly\">");

        Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_StationColon);

WriteLiteral("</th>\r\n");

        if (setup.InstrumentSetup != null)
        {
WriteLiteral("                <td class=\"resetname\">");

            Write(setup.PointId());

WriteLiteral("</td>\r\n");
        }
        else
        {
WriteLiteral("                <td class=\"resetname\">");

            Write(Traverse.UnknownTraverseSetup);

WriteLiteral("</td>\r\n");
        }

WriteLiteral("                <th>");

        Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_DateTime);

WriteLiteral("</th>\r\n");

        if (setup.InstrumentSetup != null)
        {
WriteLiteral("                <td class=\"resetname\">");

            Write(Format.AsDateTime(((ISetup)setup.InstrumentSetup).DateTime));

WriteLiteral("</td>\r\n");
        }
        else
        {
WriteLiteral("                <td class=\"resetname\">");

            Write("-");

WriteLiteral("</td>\r\n");
        }

WriteLiteral("                <th>");

        Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_InstrumentHeight);

WriteLiteral("</th>\r\n");

        if (setup.InstrumentSetup != null)
        {
WriteLiteral("                <td class=\"resetname\">");

            Write(Format.AsDistance(((ITPSInstrumentSetup)setup.InstrumentSetup).InstrumentHeight, crs.DistanceUnit, crs.DistanceUnitPrecision, true, null));

WriteLiteral("</td>\r\n");
        }
        else
        {
WriteLiteral("                <td class=\"resetname\">");

            Write("-");

WriteLiteral("</td>\r\n");
        }

WriteLiteral("            </tr>\r\n        </thead>\r\n");

WriteLiteral("        <tbody>\r\n");

        var backsight = setup.Backsight as TPSReducedMeasurement;
        var foresight = setup.Foresight as TPSReducedMeasurement;

        if (backsight != null)
        {
WriteLiteral("            <tr>\r\n                <th class=\"first rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Backsight);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Face);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Use);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_DateTime);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_TargetHeight);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

            Write(this.Abbreviation.ForDistance);

WriteLiteral("</th>\r\n                    <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Horizontal);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

            Write(this.Abbreviation.ForAngle);

WriteLiteral("</th>\r\n                    <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Vertical);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

            Write(this.Abbreviation.ForAngle);

WriteLiteral("</th>\r\n                    <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_SlopeDistance_Abbreviated);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

            Write(this.Abbreviation.ForDistance);

WriteLiteral("</th>\r\n            </tr>\r\n");

            foreach (var measurement in backsight.Measurements.OfType<TPSInstrumentMeasurement>())
            {
WriteLiteral("            <tr class=\"tableRow\">\r\n                <td class=\"first resetname\">");

                Write(setup.Backsight.Target != null ? ((ISetup)setup.Backsight.Target).TechnicalPoint.AbstractPoint.PointId : "-");

WriteLiteral("</td>\r\n                <td class=\"secondClass\">");

                Write(Format.AsEnum(measurement.FaceKind));

WriteLiteral("</td>\r\n                <td class=\"secondClass\">");

                WriteUsage(!measurement.MeasurementFlags.HasFlag(MeasurementFlags.Excluded));

WriteLiteral("</td>\r\n                <td class=\"secondClass\">");

                Write(Format.AsDateTime(measurement.DateTime));

WriteLiteral("</td>\r\n                <td>");

                Write(Format.AsDistance(MeasurementExtensions.ReflectorHeight(measurement), crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n                <td>");

                Write(Format.AsAngle(measurement.HorizontalAngle, crs.AngularUnit, crs.AngularUnitPrecision, false));

WriteLiteral("</td>\r\n                <td>");

                Write(Format.AsAngle(measurement.VerticalAngle, crs.AngularUnit, crs.AngularUnitPrecision, false));

WriteLiteral("</td>\r\n                <td>");

                Write(Format.AsDistance(measurement.SlopeDistance, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n            </tr>\r\n");
            }

WriteLiteral("            <tr class=\"tableRowAfterTotal\">\r\n                <td colspan=\"4\" class=\"first\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Reduced);

WriteLiteral("</td>\r\n                <td class=\"right\">");

            Write(Format.AsDistance(MeasurementExtensions.ReflectorHeight(backsight), crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n                <td>");

            Write(Format.AsAngle(backsight.HorizontalAngle, crs.AngularUnit, crs.AngularUnitPrecision, false));

WriteLiteral("</td>\r\n                <td>");

            Write(Format.AsAngle(backsight.VerticalAngle, crs.AngularUnit, crs.AngularUnitPrecision, false));

WriteLiteral("</td>\r\n                <td>");

            Write(Format.AsDistance(backsight.SlopeDistance, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n            </tr>\r\n");

WriteLiteral("            <tr><td>&nbsp;</td></tr>\r\n");
        }

        if (foresight != null)
        {
WriteLiteral("            <tr>\r\n                <th class=\"first rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Foresight);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Face);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Use);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_DateTime);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_TargetHeight);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

            Write(this.Abbreviation.ForDistance);

WriteLiteral("</th>\r\n                    <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Horizontal);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

            Write(this.Abbreviation.ForAngle);

WriteLiteral("</th>\r\n                    <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Vertical);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

            Write(this.Abbreviation.ForAngle);

WriteLiteral("</th>\r\n                    <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_SlopeDistance_Abbreviated);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

            Write(this.Abbreviation.ForDistance);

WriteLiteral("</th>\r\n            </tr>\r\n");

            foreach (var measurement in foresight.Measurements.OfType<TPSInstrumentMeasurement>())
            {
WriteLiteral("            <tr class=\"tableRow\">\r\n                <td class=\"first resetname\">");

                Write(((ISetup)setup.Foresight.Target).TechnicalPoint.AbstractPoint.PointId);

WriteLiteral("</td>\r\n                <td class=\"secondClass\">");

                Write(Format.AsEnum(measurement.FaceKind));

WriteLiteral("</td>\r\n                <td class=\"secondClass\">");

                WriteUsage(!measurement.MeasurementFlags.HasFlag(MeasurementFlags.Excluded));

WriteLiteral("</td>\r\n                <td class=\"secondClass\">");

                Write(Format.AsDateTime(measurement.DateTime));

WriteLiteral("</td>\r\n                <td>");

                Write(Format.AsDistance(MeasurementExtensions.ReflectorHeight(measurement), crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n                <td>");

                Write(Format.AsAngle(measurement.HorizontalAngle, crs.AngularUnit, crs.AngularUnitPrecision, false));

WriteLiteral("</td>\r\n                <td>");

                Write(Format.AsAngle(measurement.VerticalAngle, crs.AngularUnit, crs.AngularUnitPrecision, false));

WriteLiteral("</td>\r\n                <td>");

                Write(Format.AsDistance(measurement.SlopeDistance, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n            </tr>\r\n");
            }

WriteLiteral("            <tr class=\"tableRowAfterTotal\">\r\n                <td colspan=\"4\" class=\"first\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Reduced);

WriteLiteral("</td>\r\n                <td class=\"right\">");

            Write(Format.AsDistance(MeasurementExtensions.ReflectorHeight(foresight), crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n                <td>");

            Write(Format.AsAngle(foresight.HorizontalAngle, crs.AngularUnit, crs.AngularUnitPrecision, false));

WriteLiteral("</td>\r\n                <td>");

            Write(Format.AsAngle(foresight.VerticalAngle, crs.AngularUnit, crs.AngularUnitPrecision, false));

WriteLiteral("</td>\r\n                <td>");

            Write(Format.AsDistance(foresight.SlopeDistance, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n            </tr>\r\n");

WriteLiteral("            <tr>\r\n");

WriteLiteral("                <th colspan=\"4\"></th>\r\n                <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_ResidualHz);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

            Write(this.Abbreviation.ForAngle);

WriteLiteral("</th>\r\n                    <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_ResidualV);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

            Write(this.Abbreviation.ForAngle);

WriteLiteral("</th>\r\n                    <th class=\"secondHeader rowSeparator\">");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_ResidualSlopeDist);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

            Write(this.Abbreviation.ForDistance);

WriteLiteral("</th>\r\n            </tr>\r\n");

            foreach (var measurement in foresight.Measurements.OfType<TPSInstrumentMeasurement>())
            {
                var deltaHz = Traverse.CalculateDeltaHz(measurement, foresight);
                var deltaV = Traverse.CalculateDeltaV(measurement, foresight);
                var deltaSlopeDistance = Traverse.CalculateDeltaSlopeDistance(measurement, foresight);

WriteLiteral("            <tr class=\"tableRow\">\r\n                <td colspan=\"4\"></td>\r\n");

                if (traverseParameter.UseTraverseDataReview)
                {
                    k = System.Math.Abs(deltaHz) <= Model.TpsSettings.ResidualsHorizontalAngle ? "withinTolerance" : "outOfTolerance";
                }

WriteLiteral("                <td class=\"");

WriteLiteral(k);

WriteLiteral("\">");

                Write(Format.AsRawAngle(deltaHz, false));

WriteLiteral("</td>\r\n");

                if (traverseParameter.UseTraverseDataReview)
                {
                    k = System.Math.Abs(deltaV) <= Model.TpsSettings.ResidualsVerticalAngle ? "withinTolerance" : "outOfTolerance";
                }

WriteLiteral("                <td class=\"");

WriteLiteral(k);

WriteLiteral("\" title=\"");

                Write(k);

WriteLiteral("\">");

                Write(Format.AsRawAngle(deltaV, false));

WriteLiteral("</td>\r\n");

                if (traverseParameter.UseTraverseDataReview)
                {
                    k = System.Math.Abs(deltaSlopeDistance) <= Model.TpsSettings.ResidualsSlopeDistance ? "withinTolerance" : "outOfTolerance";
                }

WriteLiteral("                <td class=\"");

WriteLiteral(k);

WriteLiteral("\" style=\"text-align:right\">");

                Write(Format.AsDistance(deltaSlopeDistance, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n            </tr>\r\n\r\n");
            }

WriteLiteral("            <tr><td>&nbsp;</td></tr>\r\n\r\n");

WriteLiteral("            <tr><td>&nbsp;</td></tr>\r\n");
        }
    }

    if (traverseApp.Result == null)
    {
        return;
    }

WriteLiteral("        </tbody>\r\n    </table>\r\n\r\n    <table class=\"smallTextTable\">\r\n        <thead>\r\n            <tr>\r\n                <th colspan=\"7\" class=\"headerOnly\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_DistanceReview);

WriteLiteral("</th>\r\n");

WriteLiteral("            </tr>\r\n            <tr>\r\n                <th class=\"first rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Setup);

WriteLiteral("</th>\r\n                <th colspan=\"2\" class=\"secondHeader rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Backsight);

WriteLiteral("</th>\r\n                <th colspan=\"2\" class=\"secondHeader rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Foresight);

WriteLiteral("</th>\r\n                <th colspan=\"2\" class=\"secondHeader rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Distance);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

Write(this.Abbreviation.ForDistance);

WriteLiteral("</th>\r\n                <th class=\"secondHeader rowSeparator\">");

Write(Alrinor.Sprout.Reporting.Properties.Resources.TraverseReport_Difference);

WriteLiteral("</th>\r\n                <th class=\"secondHeaderRight rowSeparator\">");

Write(this.Abbreviation.ForDistance);

WriteLiteral("</th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n");

    var traverseClosed = TPSTraverseNumerics.IsTraverseClosedBySetups(traverseApp) || TPSTraverseNumerics.IsTraverseClosedByAngles(traverseApp);
    IList<double> meanLegs = null;
    TPSTraverseNumerics.GetMeanTraverseLegs(TPSTraverseNumerics.GetTraverseLegs(traverseApp, false, true), out meanLegs);
    var scaleFactor = ((ITPSTraverseResult)traverseApp.Result).ScaleFactor;

    for (var iterations = 0; iterations < traverseSetups.Count; iterations++)
    {
        var setup = traverseSetups[iterations];

        var backsightDistance = double.NaN;
        if (setup.Backsight != null)
        {
            backsightDistance = setup.Backsight.HorizontalDistance;
            if (scaleFactorUsed)
            {
                backsightDistance /= scaleFactor;
            }
        }

        var foresightDistance = double.NaN;
        if (setup.Foresight != null)
        {
            foresightDistance = setup.Foresight.HorizontalDistance;
            if (scaleFactorUsed)
            {
                foresightDistance /= scaleFactor;
            }
        }

        double foresightDifference;
        if (iterations != traverseSetups.Count - 1)
        {
            foresightDifference = meanLegs[iterations];
        }
        else
        {
            foresightDifference = traverseClosed ? meanLegs[iterations] : double.NaN;
        }
        if (!double.IsNaN(foresightDifference) & scaleFactorUsed)
        {
            foresightDifference /= scaleFactor;
        }

        double backsightDifference;
        if (iterations != 0)
        {
            backsightDifference = meanLegs[iterations - 1];
        }
        else
        {
            backsightDifference = traverseClosed ? meanLegs[traverseSetups.Count - 1] : double.NaN;
        }
        if (!double.IsNaN(backsightDifference) & scaleFactorUsed)
        {
            backsightDifference /= scaleFactor;
        }

WriteLiteral("            <tr class=\"tableRow\">\r\n");

        if (setup.InstrumentSetup != null)
        {
WriteLiteral("                <td class=\"first resetname\">");

            Write(setup.PointId());

WriteLiteral("</td>\r\n");
        }
        else
        {
WriteLiteral("                <td class=\"first resetname\">");

            Write(Traverse.UnknownTraverseSetup);

WriteLiteral("</td>\r\n");
        }

        if (setup.Backsight != null && setup.Backsight.Target != null)
        {
WriteLiteral("                <td class=\"first resetname\">");

            Write(((ISetup)setup.Backsight.Target).TechnicalPoint.AbstractPoint.PointId);

WriteLiteral("</td>\r\n");
        }
        else
        {
WriteLiteral("                <td class=\"first resetname\"></td>\r\n");
        }

WriteLiteral("                <td>");

        Write(Format.AsDistance(backsightDistance, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n");

        if (traverseParameter.UseTraverseDataReview)
        {
            if (double.IsNaN(backsightDifference))
            {
                k = "withinTolerance";
            }
            else
            {
                k = System.Math.Abs(backsightDifference) <= Model.TpsSettings.ErrorPerDistanceValue ? "withinTolerance" : "outOfTolerance";
            }
        }

WriteLiteral("                <td class=\"");

WriteLiteral(k);

WriteLiteral("\">");

        Write(Format.AsDistance(backsightDifference, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n");

WriteLiteral("\r\n");

        if (setup.Foresight != null)
        {
WriteLiteral("                <td class=\"first resetname\">");

            Write(((ISetup)setup.Foresight.Target).TechnicalPoint.AbstractPoint.PointId);

WriteLiteral("</td>\r\n");
        }
        else
        {
WriteLiteral("                <td class=\"first resetname\"></td>\r\n");
        }

WriteLiteral("                <td>");

        Write(Format.AsDistance(foresightDistance, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n");

        if (traverseParameter.UseTraverseDataReview)
        {
            if (double.IsNaN(foresightDifference))
            {
                k = "withinTolerance";
            }
            else
            {
                k = System.Math.Abs(foresightDifference) <= Model.TpsSettings.ErrorPerDistanceValue ? "withinTolerance" : "outOfTolerance";
            }
        }

WriteLiteral("                <td class=\"");

WriteLiteral(k);

WriteLiteral("\">");

        Write(Format.AsDistance(foresightDifference, crs.DistanceUnit, crs.DistanceUnitPrecision, false, null));

WriteLiteral("</td>\r\n            </tr>\r\n");
    }

WriteLiteral("        </tbody>\r\n    </table>\r\n</div>\r\n");

}
public ReportSectionTraverseObservations()
        {
}

#line default
#line hidden
     void WriteUsage(bool use)
    {
        if (use)
        {
WriteLiteral("&#10003;");
        }
        else
        {
Write("-");
        }
    }
}
}
#pragma warning restore 1591
