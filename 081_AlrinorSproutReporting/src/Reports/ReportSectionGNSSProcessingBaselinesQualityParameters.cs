using System;
using System.Collections.Generic;
using Alrinor.Sprout.Math.Units;
using RazorEngine.Templating;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Data.Template.Extensions;
using Alrinor.Sprout.Dom;

#line 31 "..\..\src\Reports\ReportSectionGNSSProcessingBaselinesQualityParameters\ReportSectionGNSSProcessingBaselinesQualityParameters.cshtml"
using Alrinor.Sprout.Dom.Gnss;

#line default
#line hidden
#line 33 "..\..\src\Reports\ReportSectionGNSSProcessingBaselinesQualityParameters\ReportSectionGNSSProcessingBaselinesQualityParameters.cshtml"
using Alrinor.Sprout.Dom.Extended.GNSS;

#line default
#line hidden
#line 34 "..\..\src\Reports\ReportSectionGNSSProcessingBaselinesQualityParameters\ReportSectionGNSSProcessingBaselinesQualityParameters.cshtml"
using Alrinor.Sprout.Workspace;

#line default
#line hidden
#line 37 "..\..\src\Reports\ReportSectionGNSSProcessingBaselinesQualityParameters\ReportSectionGNSSProcessingBaselinesQualityParameters.cshtml"
using Alrinor.Sprout.Workspace.Project;

#line default
#line hidden
#line 41 "..\..\src\Reports\ReportSectionGNSSProcessingBaselinesQualityParameters\ReportSectionGNSSProcessingBaselinesQualityParameters.cshtml"
using Alrinor.Sprout.Math;

#line default
#line hidden
#line 42 "..\..\src\Reports\ReportSectionGNSSProcessingBaselinesQualityParameters\ReportSectionGNSSProcessingBaselinesQualityParameters.cshtml"
using Alrinor.Sprout.Geomatics.TransformationSets;

#line default
#line hidden
#line 5 "..\..\src\Reports\ReportSectionGNSSProcessingBaselinesQualityParameters\ReportSectionGNSSProcessingBaselinesQualityParameters.cshtml"
using Resources = Alrinor.Sprout.Reporting.Properties.Resources;

#line default
#line hidden

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden

    /// <summary>
    /// Report template for the GNSS processing report parameters quality report section for baselines.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingBaselinesQualityParameters : ReportTemplateBase<ReportTemplateModel>
    {
#pragma warning disable 1998
        public override void Execute()
        {

WriteLiteral("\r\n");

#line 10 "..\..\src\Reports\ReportSectionGNSSProcessingBaselinesQualityParameters\ReportSectionGNSSProcessingBaselinesQualityParameters.cshtml"
 
    var baselines = Model.DynamicParameters.Baselines as IEnumerable<IGNSSPosition>;
    var settings = Model.DynamicParameters.Settings as IUnitSettings;
    var title = Model.DynamicParameters.Title;

    var gnssSettings = Model.GNSSSettings;
    DateTimeFormat dateTimeFormat = gnssSettings?.DateTimeFormat ?? DateTimeFormat.Default;
    TimeSpanFormat timeSpanFormat = gnssSettings?.TimeSpanFormat ?? TimeSpanFormat.Default;

#line default
#line hidden

WriteLiteral("\r\n");

RenderTitle(title);

WriteLiteral("<table class=\"TableHeader\">\r\n    <thead>\r\n        <tr>\r\n            <th></th>\r\n            <th>");

Write(Resources.ReportSection_GNSSBaselines_FromStation);

WriteLiteral("</th>\r\n            <th>");

Write(Resources.ReportSection_GNSSBaselines_PointId);

WriteLiteral("</th>\r\n            <th>");

Write(Resources.ReportSection_GNSSBaselines_StartTime);

WriteLiteral("</th>\r\n            <th>");

Write(Resources.ReportSection_GNSSBaselines_EndTime);

WriteLiteral("</th>\r\n            <th>");

Write(Resources.ReportSection_GNSSBaselines_Duration);

WriteLiteral("</th>\r\n            <th>");

Write(Resources.ReportSection_GNSSBaselines_DeltaX_Abbreviated);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n            <th>");

Write(Resources.ReportSection_GNSSBaselines_DeltaY_Abbreviated);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n            <th>");

Write(Resources.ReportSection_GNSSBaselines_DeltaZ_Abbreviated);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n            <th>");

Write(Resources.ReportSection_GNSSBaselines_SlopeDistance_Abbreviated);
WriteLiteral(" ");
Write(Resources.GnssProcessingReport_DeltaX);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n            <th>");

Write(Resources.ReportSection_GNSSBaselines_SlopeDistance_Abbreviated);
WriteLiteral(" ");
Write(Resources.GnssProcessingReport_DeltaY);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n            <th>");

Write(Resources.ReportSection_GNSSBaselines_SlopeDistance_Abbreviated);
WriteLiteral(" ");
Write(Resources.GnssProcessingReport_DeltaZ);
WriteLiteral(" (");
Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n            <th>");

Write(Resources.ReportSection_GNSSBaselines_SolutionType);

WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n");

            
            #line 30 "..\..\src\Reports\ReportSectionGNSSProcessingBaselinesQualityParameters\ReportSectionGNSSProcessingBaselinesQualityParameters.cshtml"
    int index = 1;
    foreach (var baseline in baselines)
    {
        var sourcePointId = baseline.SourcePointId();
        var destinationPointId = baseline.TargetPointId();
        if (string.IsNullOrEmpty(destinationPointId))
        {
            destinationPointId = baseline.CreatePointId();
        }

        string startTime;
        string endTime;

        var occupationTime = baseline.OccupationTime;
        var startOfOccupation = baseline.StartOfOccupation.ToDateTime(DateTimeKind.Local);
        var endOfOccupation = DateTimeFormatter.Default.RoundInterval(ref startOfOccupation, ref occupationTime, dateTimeFormat);

        startTime = Format.AsDateTime(startOfOccupation, dateTimeFormat);
        endTime = Format.AsDateTime(endOfOccupation, dateTimeFormat);

        var duration = Format.AsTimeSpan(occupationTime, timeSpanFormat);
        var positionKind = Format.AsEnum(baseline.PositionKind);
        var x = Format.AsDistance(baseline.DX, settings.DistanceUnit, settings.DistanceUnitPrecision);
        var y = Format.AsDistance(baseline.DY, settings.DistanceUnit, settings.DistanceUnitPrecision);
        var z = Format.AsDistance(baseline.DZ, settings.DistanceUnit, settings.DistanceUnitPrecision);

        var extendedBaseline = new ExtendedGNSSPosition(baseline, (OrdinateProvider)Model.OrdinateProvider, Model.TransformationSetProvider);

        var deviationX = "";
        var deviationY = "";
        var deviationZ = "";
        if (!baseline.BaselineFlags.HasFlag(GNSSBaselineFlags.SlopeDistanceOnly)
            && extendedBaseline.ExtendedPosition.WGS84CartesianPosition != null)
        {
            var calculatedBaseline = extendedBaseline.ExtendedPosition;

            if (calculatedBaseline != null && calculatedBaseline.Quality != null)
            {
                deviationX = Format.AsDistance(calculatedBaseline.Quality.StandardDeviationXWGS84CartesianPosition,
                    settings.DistanceUnit, settings.DistanceUnitPrecision);
                deviationY = Format.AsDistance(calculatedBaseline.Quality.StandardDeviationYWGS84CartesianPosition,
                    settings.DistanceUnit, settings.DistanceUnitPrecision);
                deviationZ = Format.AsDistance(calculatedBaseline.Quality.StandardDeviationZWGS84CartesianPosition,
                    settings.DistanceUnit, settings.DistanceUnitPrecision);
            }
        }

#line default
#line hidden


WriteLiteral("        <tr>\r\n            <td class=\"UpperUnderline\">");

Write(index);

WriteLiteral("</td>\r\n            <td class=\"UpperUnderline\">");

Write(sourcePointId);

WriteLiteral("</td>\r\n            <td class=\"UpperUnderline\">");

Write(destinationPointId);

WriteLiteral("</td>\r\n            <td class=\"UpperUnderline\">");

Write(startTime);

WriteLiteral("</td>\r\n            <td class=\"UpperUnderline\">");

Write(endTime);

WriteLiteral("</td>\r\n            <td class=\"UpperUnderline\">");

Write(duration);

WriteLiteral("</td>\r\n            <td class=\"UpperUnderline\" align=\"right\">");

Write(x);

WriteLiteral("</td>\r\n            <td class=\"UpperUnderline\" align=\"right\">");

Write(y);

WriteLiteral("</td>\r\n            <td class=\"UpperUnderline\" align=\"right\">");

Write(z);

WriteLiteral("</td>\r\n            <td class=\"UpperUnderline\" align=\"right\">");

Write(deviationX);

WriteLiteral("</td>\r\n            <td class=\"UpperUnderline\" align=\"right\">");

Write(deviationY);

WriteLiteral("</td>\r\n            <td class=\"UpperUnderline\" align=\"right\">");

Write(deviationZ);

WriteLiteral("</td>\r\n            <td class=\"UpperUnderline\">");

Write(positionKind);

WriteLiteral("</td>\r\n        </tr>\r\n");

        index++;
    }

WriteLiteral("    </tbody>\r\n</table>\r\n<br/>\r\n");

        }
    }
}
#pragma warning restore 1998
