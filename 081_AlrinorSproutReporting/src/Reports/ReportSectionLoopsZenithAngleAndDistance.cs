#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Alrinor.Sprout.Data.Template;
    using RazorEngine;
    using RazorEngine.Templating; 
    #line 2 "..\..\Reports\ReportSectionLoopsZenithAngleAndDistance.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Reports\ReportSectionLoopsZenithAngleAndDistance.cshtml"
    using Alrinor.Sprout.Dom.Persistence;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Reports\ReportSectionLoopsZenithAngleAndDistance.cshtml"
    using Alrinor.Sprout.Dom.Persistence.Extensions;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Reports\ReportSectionLoopsZenithAngleAndDistance.cshtml"
    using Alrinor.Sprout.Dom.Tps;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Reports\ReportSectionLoopsZenithAngleAndDistance.cshtml"
    using Alrinor.Sprout.Dom.Persistence.Settings;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Reports\ReportSectionLoopsZenithAngleAndDistance.cshtml"
    using Alrinor.Sprout.Math;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Reports\ReportSectionLoopsZenithAngleAndDistance.cshtml"
    using Alrinor.Sprout.Reporting;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Reports\ReportSectionLoopsZenithAngleAndDistance.cshtml"
    using Alrinor.Sprout.Reporting.Properties;
    
    #line default
    #line hidden

    using Alrinor.Sprout.Dom.Adjustment;

    #line hidden
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLoopsZenithAngleAndDistance : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden

public System.Web.WebPages.HelperResult WriteTPSMeasurementComponents(Alrinor.Sprout.Dom.Tps.ITPSMeasurement tpsMeasurement, double azimuth, Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings unitSettings) {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

WriteLiteral(" ");

Write(Format.AsAngle(azimuth, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));

WriteLiteral("     ");

WriteLiteral(" ");

Write(Format.AsAngle(tpsMeasurement != null ? tpsMeasurement.VerticalAngle : double.NaN, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));

WriteLiteral("     ");

WriteLiteral(" ");

Write(Format.AsDistance(tpsMeasurement != null ? tpsMeasurement.SlopeDistance : double.NaN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

WriteLiteral("     ");

});
        }

        public ReportSectionLoopsZenithAngleAndDistance()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

    var loopResult = Model.DynamicParameters.LoopResult as ILoopResult;
    var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings ?? Model.ProjectSettings.UnitSettings;

    var writeToleranceState = new Action<bool>((inTolerance) =>
    {
        if (inTolerance)
            WriteLiteral("OK");
        else
            WriteLiteral("Error");
    });

WriteLiteral("\r\n");

WriteLiteral("\r\n");

Write(Resources.AdjustmentReport_From);

WriteLiteral(" ");

Write(Resources.AdjustmentReport_To);

WriteLiteral(" ");

Write(Resources.AdjustmentReport_AzimuthAngle);

WriteLiteral(" ");

Write(Abbreviation.ForAngle);

WriteLiteral("  ");

Write(Resources.AdjustmentReport_VerticalAngle_Abbreviated);

WriteLiteral(" ");

Write(Abbreviation.ForAngle);

WriteLiteral("  ");

Write(Resources.AdjustmentReport_SlopeDistance_Abbreviated);

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("\r\n\r\n");

    for (int i = 0; i < loopResult.Measurements.Count; i++)
    {
        var measurement = loopResult.Measurements[i];
        var tpsMeasurement = measurement as ITPSMeasurement;
        if (tpsMeasurement != null)
        {
WriteLiteral("\r\n");

Write(FormatTechnicalPoint.GetLabel(tpsMeasurement.SourceTechnicalPoint()));

WriteLiteral(" ");

Write(FormatTechnicalPoint.GetLabel(tpsMeasurement.TargetTechnicalPoint()));

WriteLiteral(" ");

Write(WriteTPSMeasurementComponents(tpsMeasurement, tpsMeasurement.Azimuth(), unitSettings));

WriteLiteral("\r\n");
        }
        else
        {
            var compositeMeasurement = measurement as ICompositeMeasurement;
            if (compositeMeasurement != null)
            {
                if (i != 0)
                {
WriteLiteral("\r\n");
                }

                foreach (var componentMeasurement in compositeMeasurement.Measurements.OfType<ITPSMeasurement>())
                {
WriteLiteral("\r\n");

Write(FormatTechnicalPoint.GetLabel(componentMeasurement.SourceTechnicalPoint()));

WriteLiteral(" ");

Write(FormatTechnicalPoint.GetLabel(componentMeasurement.TargetTechnicalPoint()));

WriteLiteral(" ");

Write(WriteTPSMeasurementComponents(componentMeasurement, componentMeasurement.Azimuth(), unitSettings));

WriteLiteral("\r\n");
                }

WriteLiteral("\r\n");

Write(Resources.LoopsReport_Average);

WriteLiteral(" ");

Write(WriteTPSMeasurementComponents(Adjustment.CalculateAverageTPSMeasurement(compositeMeasurement), Adjustment.CalculateAverageAzimuth(compositeMeasurement), unitSettings));

WriteLiteral("\r\n");
            }
        }
    }

WriteLiteral("\r\n\r\n");

    if (loopResult.Misclosures != null && loopResult.WTests != null)
    {
        double misclosure;
        loopResult.Misclosures.TryGetValue(ObservationKind.ReductionSlopeDistance, out misclosure);
        double wTest;
        loopResult.WTests.TryGetValue(ObservationKind.ReductionSlopeDistance, out wTest);

        bool inTolerance = double.IsNaN(wTest) || double.IsInfinity(wTest) || System.Math.Abs(wTest) <= loopResult.WTestLimit;
        double absoluteMisclosure = System.Math.Abs(misclosure);
        double misclosureRatio = absoluteMisclosure / loopResult.Length;

WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n");

Write(Resources.LoopsReport_Misclosure_Height);

WriteLiteral(" ");

Write(Format.AsDistance(misclosure, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

WriteLiteral("     ");

Write(Resources.AdjustmentReport_WTest);

WriteLiteral(" ");

        writeToleranceState(inTolerance);

WriteLiteral(" ");

Write(Format.AsNumberWith2DecimalPlaces(wTest));

WriteLiteral("\r\n");

WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n");

Write(Resources.LoopsReport_Misclosure);

WriteLiteral("   ");

Write(Resources.LoopsReport_Length);

WriteLiteral("   ");

Write(Resources.AdjustmentReport_PPM);

WriteLiteral("   ");

Write(Resources.LoopsReport_Ratio);

WriteLiteral("\r\n");

Write(Format.AsDistance(absoluteMisclosure, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

WriteLiteral("     ");

Write(Format.AsDistance(loopResult.Length, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

WriteLiteral("     ");

Write(Format.AsNumberWith1DecimalPlace(misclosureRatio * 1e+06));

WriteLiteral("     ");

Write(Format.AsAccuracy(misclosureRatio));

WriteLiteral("\r\n");
    }
        }
    }
}
#pragma warning restore 1591
