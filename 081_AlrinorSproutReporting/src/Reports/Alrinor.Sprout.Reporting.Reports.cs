using System;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Reporting.Properties;

namespace Alrinor.Sprout.Reporting.Reports {
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCutFillMap : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public override void Execute()
        {
WriteLiteral("\r\n");

    var cutFillMap = Model.DynamicParameters.CutFillMap as ICutFillMap;
    if (cutFillMap == null) return;
    if (string.IsNullOrEmpty(cutFillMap.ReferenceSurface)) return;
    var baseSurface = (Model.Content.Surfaces.Find(cutFillMap.ReferenceSurface));
    if (baseSurface == null) return;
    if (string.IsNullOrEmpty(cutFillMap.TargetSurface)) return;
    var targetSurface = Model.Content.Surfaces.Find(cutFillMap.TargetSurface);
    if (targetSurface == null) return;
    var projectSettings = (ProjectSettings)Model.ProjectSettings;
    var unitSettings = projectSettings.UnitSettings;

    ColorRamp colorRamp = null;
    cutFillMap.ColorRamps.TryGetValue(cutFillMap.ColorMode, out colorRamp);

    var extendedCutFillMap = new ExtendedCutFillMap(cutFillMap, (ITransformationSetProvider)Model.TransformationSetProvider, Model.Content, projectSettings);

    bool showTolerances = !double.IsNaN(cutFillMap.CutFactor) && !double.IsNaN(cutFillMap.FillFactor) && !MathPrecision.AlmostEqual(cutFillMap.CutFactor, 1) && !MathPrecision.AlmostEqual(cutFillMap.FillFactor, 1);

#line default
#line hidden
WriteLiteral("<style>\r\n    .node-cms-report-css-print-column {\r\n        float: left;\r\n        " +
"width: 100%;\r\n        display: inline;\r\n        margin: 0;\r\n        padding" +
": 3pt /* @Control.Report.Col.Padding */;\r\n        page-break-inside: avoid;\r" +
"\n\r\n        font: 10pt /* @Control.Report.Base.Font.Size*/ Arial,Helvetica,_sans" +
";\r\n        color: #333333;\r\n    }\r\n\r\n    .images-flex-wrap {\r\n        displa" +
"y: flex;\r\n        justify-content: space-between;\r\n        flex-wrap: wrap;\r\n" +
"    }\r\n\r\n    .images-flex-box {\r\n        display: flex;\r\n    }\r\n\r\n    .imag" +
"es-flex-inner {\r\n        max-width: 100%;\r\n    }\r\n\r\n    .cut-fill-small-image" +
" {\r\n        display: block;\r\n        margin-left: auto;\r\n        margin-righ" +
"t: auto;\r\n        width: auto;\r\n        height: auto;\r\n\r\n        max-width: 2" +
"20px;\r\n        max-height: 220px;\r\n    }\r\n\r\n    .hr-section-border {\r\n        " +
"border: 0 none;\r\n        border-bottom: 1px solid #B5B5B5;\r\n        margin: " +
"15px 0;\r\n        height: 0;\r\n    }\r\n</style>\r\n\r\n<div class=\"col node-cms-r" +
"eport-css-print-column  repeatingSectionHeader\"\r\n     id=\"Title_");
Write(cutFillMap.FeatureId);
WriteLiteral("\" data-can-be-deleted=\"true\" data-print-can-expand=\"true\">\r\n    <div class=\"" +
"json-type\">\r\n        <p><b>");
Write(Resources.GraphicalView_2DPlaneView);
WriteLiteral("</b></p>\r\n");

    var imageContent = Convert.ToBase64String(Graphics.GetImageData(new IEntity[] { (IEntity)cutFillMap }, 600, 600, new DataCameraModel { IsOrthometric = true, ViewingDirection = DataCameraModel.PredefinedViewingDirection.Top, }, Color.White));
    var imageSource = "data:image/png;base64," + imageContent;

#line default
#line hidden
WriteLiteral("        <div class=\"images-flex-wrap\">\r\n            <div class=\"col images-fle" +
"x-box\">\r\n                <img class=\"images-flex-inner\" alt=\"Cut / Fill Map\" src=\"");
Write(imageSource);
WriteLiteral("\" />\r\n            </div>\r\n");

    if (colorRamp != null)
    {
        if (cutFillMap.ColorMode == ColorMode.Tolerance && colorRamp.Count == 3)
        {

#line default
#line hidden
WriteLiteral("            <div class=\"col images-flex-box\">\r\n                <div class=\"images" +
"-flex-inner\">\r\n");

            var color = string.Format("rgb({0}, {1}, {2})", colorRamp[2].Color.R, colorRamp[2].Color.G, colorRamp[2].Color.B);

#line default
#line hidden
WriteLiteral("                    <p><span style=\"display: inline-block; width: 12px; height: " +
"12px; background-color: ");
Write(color);
WriteLiteral(";\"></span>\r\n");
WriteLiteral("                    <span style=\"display: inline-block;\">");
Write(Resources.CutFillMapReport_ColorRamp_UpperTolerance);
WriteLiteral("</span></p>\r\n");

            color = string.Format("rgb({0}, {1}, {2})", colorRamp[1].Color.R, colorRamp[1].Color.G, colorRamp[1].Color.B);

#line default
#line hidden
WriteLiteral("                    <p><span style=\"display: inline-block; width: 12px; height: " +
"12px; background-color: ");
Write(color);
WriteLiteral(";\"></span>\r\n");
WriteLiteral("                    <span style=\"display: inline-block;\">");
Write(Resources.CutFillMapReport_ColorRamp_WithinTolerance);
WriteLiteral("</span></p>\r\n");

            color = string.Format("rgb({0}, {1}, {2})", colorRamp[0].Color.R, colorRamp[0].Color.G, colorRamp[0].Color.B);

#line default
#line hidden
WriteLiteral("                    <p><span style=\"display: inline-block; width: 12px; height: " +
"12px; background-color: ");
Write(color);
WriteLiteral(";\"></span>\r\n");
WriteLiteral("                    <span style=\"display: inline-block;\">");
Write(Resources.CutFillMapReport_ColorRamp_LowerTolerance);
WriteLiteral("</span></p>\r\n");
WriteLiteral("                </div>\r\n            </div>\r\n");

        }
        else
        {

#line default
#line hidden
WriteLiteral("            <div class=\"col images-flex-box\">\r\n                <img class=\"images" +
"-flex-inner cut-fill-small-image\" alt=\"Cut / Fill Map\" src=\"");
Write(this.Include("V7.5-CutFillMapColors", Model.WithParameters(new { ColorRamp = colorRamp, ColorDistributionKind = cutFillMap.ColorDistributionKind, UnitSettings = unitSettings, Distance = new Distance() })));
WriteLiteral("\" />\r\n            </div>\r\n");

        }
    }

#line default
#line hidden
WriteLiteral("        </div>\r\n    </div>\r\n    <hr class=\"hr-section-border\" />\r\n    <div cla" +
"ss=\"json-type\">\r\n        <p><b>");
Write(Resources.CutFillMapReport_Results);
WriteLiteral("</b></p>\r\n        <div class=\"images-flex-box\">\r\n");
Write(this.Include("V7.5-CutFillMapChart", Model.WithParameters(new { CutFillMap = cutFillMap })));
WriteLiteral("\r\n        </div>\r\n        <table class=\"highlight-tb-with-border\" style=\"width: 1" +
"00%; margin-top: 5pt;\">\r\n            <tr>\r\n                <th colspan=\"2\" class" +
"=\"cri-left\">");
Write(Resources.CutFillMapReport_CutFillResults);
WriteLiteral("</th>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td>");
Write(Resources.CutFillMapReport_CutVolume);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsVolume(extendedCutFillMap.CutVolume, unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td>");
Write(Resources.CutFillMapReport_FillVolume);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsVolume(extendedCutFillMap.FillVolume, unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td>");
Write(Resources.CutFillMapReport_DifferenceVolume);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsVolume(cutFillMap.DifferenceVolume(), unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_CutArea2D);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsArea(extendedCutFillMap.CutArea, unitSettings.AreaUnit, unitSettings.AreaUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td>");
Write(Resources.CutFillMapReport_FillArea2D);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsArea(extendedCutFillMap.FillArea, unitSettings.AreaUnit, unitSettings.AreaUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td>");
Write(Resources.CutFillMapReport_DifferenceArea2D);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsArea(cutFillMap.DifferenceArea(), unitSettings.AreaUnit, unitSettings.AreaUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_MaxCutFillValue);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsDistance(cutFillMap.MaxCutFillValue, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td>");
Write(Resources.CutFillMapReport_MinCutFillValue);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsDistance(cutFillMap.MinCutFillValue, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n");

    if (showTolerances)
    {

#line default
#line hidden
WriteLiteral("    <div class=\"json-type\">\r\n        <table class=\"highlight-tb-with-border\" st" +
"yle=\"width: 100%; margin-top: 5pt;\">\r\n            <tr>\r\n                <th cols" +
"pan=\"2\" style=\"text-align: left\">");
Write(Resources.CutFillMapReport_CutFillResults_Including_MaterialFactors);
WriteLiteral("</th>\r\n            </tr>\r\n");
WriteLiteral("            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_CutFactor);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsNumberWith2DecimalPlaces(cutFillMap.CutFactor));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_FillFactor);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsNumberWith2DecimalPlaces(cutFillMap.FillFactor));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td>");
Write(Resources.CutFillMapReport_CutVolume);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsVolume(extendedCutFillMap.AdjustedCutVolume, unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_FillVolume);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsVolume(extendedCutFillMap.AdjustedFillVolume, unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_DifferenceVolume);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsVolume(cutFillMap.AdjustedDifferenceVolume(), unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n");
WriteLiteral("        </table>\r\n    </div>\r\n");

    }

#line default
#line hidden
WriteLiteral("\r\n");

    if (cutFillMap.CalculationOptions.HasFlag(CutFillMapCalculationOptions.Tolerance))
    {

#line default
#line hidden
WriteLiteral("    <div class=\"json-type\">\r\n        <table class=\"highlight-tb-with-border\" st" +
"yle=\"width: 100%; margin-top: 5pt;\">\r\n            <tr>\r\n                <th cols" +
"pan=\"2\" style=\"text-align: left\">");
Write(Resources.CutFillMapReport_Tolerance);
WriteLiteral("</th>\r\n            </tr>\r\n");
WriteLiteral("            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_UpperTolerance);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsDistance(cutFillMap.MaxCutTolerance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_LowerTolerance);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsDistance(cutFillMap.MaxFillTolerance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n");
WriteLiteral("            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_WithinTolerance);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsNumberWith1DecimalPlace(cutFillMap.InToleranceRatio * 100));
WriteLiteral(" %</td>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td>");
Write(Resources.CutFillMapReport_OutOfTolerance);
WriteLiteral("</td>\r\n");

        if (MathPrecision.AlmostEqual(cutFillMap.InToleranceRatio, 1))
        {

#line default
#line hidden
WriteLiteral("                <td class=\"cri-right\">");

        }
        else
        {

#line default
#line hidden
WriteLiteral("                <td class=\"cri-right\" style=\"font-weight: bold;\">");

        }

#line default
#line hidden
Write(Format.AsNumberWith1DecimalPlace((1 - cutFillMap.InToleranceRatio) * 100));
WriteLiteral(" %</td>\r\n            </tr>\r\n");
WriteLiteral("            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_CutVolume);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsVolume(extendedCutFillMap.CutVolumeByTolerance, unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_FillVolume);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsVolume(extendedCutFillMap.FillVolumeByTolerance, unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_DifferenceVolume);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsVolume(cutFillMap.DifferenceVolumeByTolerance(), unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td>");
Write(Resources.CutFillMapReport_CutArea2D);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsArea(extendedCutFillMap.CutAreaByTolerance, unitSettings.AreaUnit, unitSettings.AreaUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_FillArea2D);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsArea(extendedCutFillMap.FillAreaByTolerance, unitSettings.AreaUnit, unitSettings.AreaUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_DifferenceArea2D);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsArea(cutFillMap.DifferenceAreaByTolerance(), unitSettings.AreaUnit, unitSettings.AreaUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n");
WriteLiteral("        </table>\r\n    </div>\r\n");

        if (showTolerances)
        {

#line default
#line hidden
WriteLiteral("    <div class=\"json-type\">\r\n        <table class=\"highlight-tb-with-border\" st" +
"yle=\"width: 100%; margin-top: 5pt;\">\r\n            <tr>\r\n                <th cols" +
"pan=\"2\" style=\"text-align: left\">");
Write(Resources.CutFillMapReport_Tolerance_Including_MaterialFactors);
WriteLiteral("</th>\r\n            </tr>\r\n");
WriteLiteral("            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_CutFactor);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsNumberWith2DecimalPlaces(cutFillMap.CutFactor));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_FillFactor);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsNumberWith2DecimalPlaces(cutFillMap.FillFactor));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td>");
Write(Resources.CutFillMapReport_CutVolume);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsVolume(extendedCutFillMap.AdjustedCutVolumeByTolerance, unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_FillVolume);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsVolume(extendedCutFillMap.AdjustedFillVolumeByTolerance, unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td>");
Write(Resources.CutFillMapReport_DifferenceVolume);
WriteLiteral("</td>\r\n                <td class=\"cri-right\">");
Write(Format.AsVolume(cutFillMap.AdjustedDifferenceVolumeByTolerance(), unitSettings.VolumeUnit, unitSettings.VolumeUnitPrecision, true));
WriteLiteral("</td>\r\n            </tr>\r\n        </table>\r\n");
WriteLiteral("    </div>\r\n");

        }
    }

#line default
#line hidden
WriteLiteral("\r\n    ");
Write(this.Include("V7.5-SurfaceDetails", Model.WithParameters(new { Surface = baseSurface, IsReference = true, IsTarget = false })));
WriteLiteral("\r\n    ");
Write(this.Include("V7.5-SurfaceDetails", Model.WithParameters(new { Surface = targetSurface, IsReference = false, IsTarget = true })));
WriteLiteral("\r\n");

        }

#line default
#line hidden
    }
}
