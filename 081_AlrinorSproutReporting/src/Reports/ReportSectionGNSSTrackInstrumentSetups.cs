#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "../../../Alrinor.Sprout.Reporting.Reports/ReportSectionGNSSTrackInstrumentSetups.cshtml"
using System;
    
    #line default
    #line hidden
    #line 2 "../../../Alrinor.Sprout.Reporting.Reports/ReportSectionGNSSTrackInstrumentSetups.cshtml"
using System.Collections.Generic;
    
    #line default
    #line hidden
    #line 3 "../../../Alrinor.Sprout.Reporting.Reports/ReportSectionGNSSTrackInstrumentSetups.cshtml"
    
    #line default
    #line hidden
    #line 4 "../../../Alrinor.Sprout.Reporting.Reports/ReportSectionGNSSTrackInstrumentSetups.cshtml"
    
    #line default
    #line hidden
    #line 5 "../../../Alrinor.Sprout.Reporting.Reports/ReportSectionGNSSTrackInstrumentSetups.cshtml"
    
    #line default
    #line hidden
    using RazorEngine;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Workspace.Project;
    using Resources = Alrinor.Sprout.Reporting.Properties.Resources;
    using WorkspaceResources = Alrinor.Sprout.Workspace.Properties.Resources;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSTrackInstrumentSetups : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public ReportSectionGNSSTrackInstrumentSetups()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

    IEnumerable<IGNSSInstrumentSetup> instrumentSetups = Model.DynamicParameters as IEnumerable<IGNSSInstrumentSetup>;

    IUnitSettings unitSettings = Model.ProjectSettings.UnitSettings;
    DateTimeFormat dateFormat = (Model.GNSSSettings?.DateTimeFormat) ?? DateTimeFormat.Default;
    TimeSpanFormat durationFormat = (Model.GNSSSettings?.TimeSpanFormat) ?? TimeSpanFormat.Default;

    foreach (IGNSSInstrumentSetup setup in instrumentSetups)
    {
        if (setup == null)
        {
            continue;
        }

        // compute the start time, assuming that it is the one of the track

        DateTime occupationTime = (Model.Content.GNSSTrackToGNSSIntervals[setup.Interval.Track].Count > 1) ? setup.Interval.StartOfOccupation.ToDateTime(DateTimeKind.Local) : setup.Interval.Track.StartOfOccupation.ToDateTime(DateTimeKind.Local);
        TimeSpan duration = (Model.Content.GNSSTrackToGNSSIntervals[setup.Interval.Track].Count > 1) ? setup.Interval.OccupationTime : setup.Interval.Track.OccupationTime;

        // round the start time and the duration to a rounded significant time interval
        DateTime endTime = DateTimeFormatter.Default.RoundInterval(ref occupationTime, ref duration, dateFormat);
        double trueVerticalAntennaHeight = setup.TrueVerticalAntennaHeight(double.NaN);

        ITechnicalPoint point = setup.TechnicalPoint;

        OrdinateProvider provider = (OrdinateProvider)Model.OrdinateProvider;
        ExtendedPosition position = new ExtendedPosition(point, provider, Model.TransformationSetProvider);

        string stationId = Resources.ReportSection_GNSSBaseline_StationId + " " + (point == null ? "-" : point.PointId());

WriteLiteral(@"<!-- Group Data by Section Heading -->
<tr style=""page-break-inside: always;"">
    <td class=""section_content center"" colspan=""3"" style=""border-top:1px solid black; border-bottom:hidden;"">
        <span style=""font-weight:bold;"">");

Write(stationId);

WriteLiteral("</span>\r\n    </td>\r\n</tr>\r\n\r\n<tr style=\"page-break-inside: avoid;\">\r\n    <td class=\"section_content\" colspan=\"0\">\r\n        <table>\r\n            <thead>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(Resources.ReportSection_GNSSTrack_AntennaIGSName);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

                if (setup.Interval.Track != null && setup.Interval.Track.AntennaInfo != null)
                {
Write(setup.Interval.Track.AntennaInfo.IGSName);
                }
                else
                {
Write("-");
                }

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(Resources.ReportSection_GNSSTrack_OccupationMode);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsEnum(setup.Interval.OccupationKind));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(Resources.ReportSection_GNSSBaseline_PointRole);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

                if (point != null)
                {
Write(Format.AsEnum(point.PointRole));
                }
                else
                {
Write("-");
                }

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(Resources.ReportSection_GNSSTrack_ReceiverName);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

                if (setup.Interval.Track != null && setup.Interval.Track.InstrumentInfo != null)
                {
Write(setup.Interval.Track.InstrumentInfo.IGSName);
                }
                else
                {
Write("-");
                }

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(Resources.ReportSection_GNSSTrack_StartTime);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsDateTime(occupationTime, dateFormat));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(Resources.ReportSection_GNSSTrack_SatelliteSystems);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

                if (setup.Interval.Track != null && setup.Interval.Track.Observations != null)
                {
Write(Format.AsEnum(setup.Interval.Track.Observations.System));
                }
                else
                {
Write("-");
                }

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(Resources.ReportSection_GNSSTrack_ReceiverSerialNumber);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

                if (setup.Interval.Track != null && setup.Interval.Track.InstrumentInfo != null)
                {
Write(setup.Interval.Track.InstrumentInfo.SerialNumber);
                }
                else
                {
Write("-");
                }

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(Resources.ReportSection_GNSSTrack_EndTime);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsDateTime(endTime, dateFormat));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(Resources.SamplingRate);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsNumberWith2DecimalPlaces(setup.Interval.LoggingRate.TotalSeconds));

WriteLiteral(" ");

Write(Resources.Abbreviation_Second);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(Resources.ReportSection_GNSSTrack_AntennaHeight);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

                if (double.IsNaN(trueVerticalAntennaHeight))
                {
Write("-");
                }
                else
                {
Write(Format.AsDistance(trueVerticalAntennaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                }

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(Resources.ReportSection_GNSSTrack_Duration);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsTimeSpan(duration, durationFormat));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <!--North (Ellipsoidal Latitude) -->\r\n                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(WorkspaceResources.OrdinateProvider_WGS84_Latitude);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsLatitude(position.WGS84Latitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <!-- East (Cartesian Longitude) -->\r\n                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(WorkspaceResources.OrdinateProvider_WGS84_X);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsDistance(position.WGS84CartesianX, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(provider.FirstHeader);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsDistance(provider.GetFirstValue(point), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <!--East (Ellipsoidal Longitude)-->\r\n                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(WorkspaceResources.OrdinateProvider_WGS84_Longitude);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsLongitude(position.WGS84Longitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <!--North (Cartesian Latitude) -->\r\n                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(WorkspaceResources.OrdinateProvider_WGS84_Y);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsDistance(position.WGS84CartesianY, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(provider.SecondHeader);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsDistance(provider.GetSecondValue(point), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(Resources.ReportSection_GNSSBaselines_EllipHgt_Abbreviated);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsDistance(position.WGS84EllipsoidalHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <!--Height (Cartesian Longitude) -->\r\n                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(WorkspaceResources.OrdinateProvider_WGS84_Z);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsDistance(position.WGS84CartesianZ, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("                <!--Height (Orthometric)-->\r\n                <tr class=\"test_attributes_letter_spacing\">\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading left\">");

Write(WorkspaceResources.OrdinateProvider_Orthometric_Height);

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading center\">");

Write(Format.AsDistance(provider.GetThirdValue(point), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

WriteLiteral("</th>\r\n                    <th scope=\"col\" colspan=\"1\" class=\"test_attributes_heading right\"></th>\r\n                </tr>\r\n");

WriteLiteral("            </thead>\r\n        </table>\r\n    </td>\r\n</tr>\r\n\r\n");

    }
        }
    }
}

#pragma warning restore 1591
