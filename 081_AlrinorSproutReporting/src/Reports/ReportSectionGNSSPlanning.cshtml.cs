#pragma warning disable 1591
namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    #line hidden
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Data.Template.Macros;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Annotation;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Geometry.Utilities;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Extensions.Collections;
    using Alrinor.Sprout.Extensions.Utilities;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Reporting.Charts;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Workspace;
    using RazorEngine.Templating; 
using static Alrinor.Sprout.Reporting.Properties.Resources;

#line default
#line hidden

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSPlanning : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {


WriteLiteral("\r\n");

    IGNSSPlanning planning = Model.DynamicParameters.Parameters;
    var unitSettings = Model.DynamicParameters.Settings as IUnitSettings;

    var result = planning.Result;
    if (result == null)
    {
        return;
    }

    var forecast = result.SatelliteAvailability;
    if (forecast == null)
    {
        return;
    }

    var parameters = planning.Parameters;
    if (parameters == null)
    {
        return;
    }

    IShape shape = null;
    if (parameters.Site != null)
    {
        shape = parameters.Site.Shape;
    }

    if (shape == null && planning.Site != null)
    {
        shape = planning.Site.Shape;
    }

    IPosition ellipsoidalPosition = null;
    IPosition cartesianPosition = null;

    var locationPosition = shape as IPosition;
    if (locationPosition != null && locationPosition.HasXYZ() && locationPosition.IsWGS84())
    {
        ellipsoidalPosition = new Position(locationPosition);
        ellipsoidalPosition.ConvertWGS84CartesianToEllipsoidal();

        cartesianPosition = new Position(locationPosition);
        cartesianPosition.ConvertWGS84EllipsoidalToCartesian();
    }

    var siteHasObstructions = parameters.Site != null
        && parameters.Site.Obstructions != null
        && parameters.Site.Obstructions.Count > 0;

    var secondarySitesHaveObstructions = parameters.SecondarySites != null
        && parameters.SecondarySites.Any(s => s.Obstructions != null && s.Obstructions.Count > 0);

WriteLiteral("\r\n");

    var start = parameters.Epoch.ToDateTime(DateTimeKind.Local);
    TimeSpan duration = parameters.Duration;
    var end = DateTimeFormatter.Default.RoundInterval(ref start, ref duration, DateTimeFormat.Default);

WriteLiteral("<br />\r\n");

Write(GNSSPlanningReport_Availability);

WriteLiteral(": ");

Write(Format.AsDateTime(start, DateTimeFormat.Default));

WriteLiteral(" - ");

Write(Format.AsDateTime(end, DateTimeFormat.Default));

WriteLiteral("<br />\r\n");

WriteLiteral("\r\n");

Write(GnssProcessingReport_ProcessedDateTime);

WriteLiteral(": ");

Write(Format.AsDateTime(planning.Created));

WriteLiteral("<br />\r\n");

    if (ellipsoidalPosition != null && cartesianPosition != null)
    {

WriteLiteral("<br />\r\n");

Write(Properties.Resources.Position);

WriteLiteral(":<br />\r\n");

WriteLiteral("    ");

Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Latitude);

WriteLiteral(": ");

Write(Format.AsLatitude(ellipsoidalPosition.X, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));

WriteLiteral("    ");

Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_X);

WriteLiteral(": ");

Write(Format.AsDistance(cartesianPosition.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

WriteLiteral("<br />\r\n");

WriteLiteral("    ");

Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Longitude);

WriteLiteral(": ");

Write(Format.AsLongitude(ellipsoidalPosition.Y, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));

WriteLiteral("    ");

Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Y);

WriteLiteral(": ");

Write(Format.AsDistance(cartesianPosition.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

WriteLiteral("<br />\r\n");

WriteLiteral("    ");

Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Ellipsoidal_Height);

WriteLiteral(": ");

Write(Format.AsDistance(ellipsoidalPosition.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

WriteLiteral("    ");

Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Z);

WriteLiteral(": ");

Write(Format.AsDistance(cartesianPosition.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

WriteLiteral("<br />\r\n");

WriteLiteral("<br />\r\n");

    }

WriteLiteral("<br />\r\n");

Write(GNSSPlanningReport_PredictionSettings);

WriteLiteral(":<br />\r\n");

Write(GnssProcessingReport_CutOffAngle);

WriteLiteral(": ");

Write(Format.AsAngle(parameters.CutOffAngle, AngularUnit.Degree, 0, true));

WriteLiteral("<br />\r\n");

Write(GnssProcessingReport_SatelliteSystem);

WriteLiteral(": ");

Write(Format.AsEnum(parameters.SatelliteSystem));

WriteLiteral("<br />\r\n");

Write(GNSSPlanningReport_DisabledSatellites);

WriteLiteral(":");

    var disabledSatellites = new HashSet<GNSSSatelliteId>();
    foreach (var satellite in parameters.DisabledSatellites)
    {
        if (parameters.SatelliteSystem.HasFlag(satellite.System))
        {
            disabledSatellites.Add(satellite);
        }
    }

    if (disabledSatellites.Count > 0)
    {

WriteLiteral(" ");

Write(string.Join(", ", disabledSatellites.OrderBy(s => s, GNSSSatelliteIdComparer.Instance)));

WriteLiteral("<br />\r\n");

    }
    else
    {

WriteLiteral(" ");

Write("-");

WriteLiteral("<br />\r\n");

    }

WriteLiteral("\r\n");

Write(GNSSPlanningsReport_Obstructions);

WriteLiteral(":");

    if (parameters.Site != null && parameters.Site.Obstructions != null && parameters.Site.Obstructions.Count > 0)
    {

WriteLiteral(" ");

Write(string.Join(Environment.NewLine,
        parameters.Site.Obstructions.OrderBy(o => o.Name, NaturalStringComparer.DefaultInstance).Select(o => o.Name)));

WriteLiteral("<br />\r\n");

    }
    else
    {

WriteLiteral(" ");

Write("-");

WriteLiteral("<br />\r\n");

    }

WriteLiteral("\r\n");

    if (planning.SecondarySites != null
        && parameters.SecondarySites != null
        && planning.SecondarySites.Count == parameters.SecondarySites.Count)
    {

WriteLiteral("<br />\r\n");

WriteLiteral("<br />\r\n");

Write(GNSSPlanningsReport_MultipleSiteSettings);

WriteLiteral(":<br />\r\n");

WriteLiteral("<br />\r\n");

Write(GNSSPlanningsReport_SiteId);

WriteLiteral("    ");

Write(GNSSPlanningsReport_Obstructions);

WriteLiteral("<br />\r\n");

        for (var i = 0; i < planning.SecondarySites.Count; i++)
        {
            var secondarySite = planning.SecondarySites[i];
            var secondaryPlanningSite = parameters.SecondarySites[i];
            if (secondarySite != null && secondaryPlanningSite != null)
            {

WriteLiteral("    ");

Write(secondarySite.FeatureId);

WriteLiteral("<br />\r\n");

                if (secondaryPlanningSite.Obstructions != null && secondaryPlanningSite.Obstructions.Count > 0)
                {

WriteLiteral("        ");

Write(string.Join(Environment.NewLine,
                        secondaryPlanningSite.Obstructions.OrderBy(o => o.Name, NaturalStringComparer.DefaultInstance).Select(o => o.Name)));

WriteLiteral("<br />\r\n");

                }
                else
                {

WriteLiteral("        ");

Write("-");

WriteLiteral("<br />\r\n");

                }

WriteLiteral("\r\n");

            }
        }
    }

WriteLiteral("\r\n");

    var dateTimeFormat = DateTimeFormat.Default;
    if (Model.GNSSSettings != null)
    {
        dateTimeFormat = Model.GNSSSettings.DateTimeFormat;
    }

    var chartSettings = new ChartSettings(800, 500, unitSettings, dateTimeFormat);
    var width = Math.Max(50 + forecast.ElevationAzimuth.Count * 16, 300);
    var satelliteChartSettings = new ChartSettings(800, width, unitSettings, dateTimeFormat);

Write(Include("SatelliteChart", Model.WithParameters(new Arg<IGNSSPlanning, GNSSChartKind, ChartSettings>(planning, GNSSChartKind.SatelliteCount, chartSettings))));

Write(Include("SatelliteChart", Model.WithParameters(new Arg<IGNSSPlanning, GNSSChartKind, ChartSettings, bool>(planning, GNSSChartKind.SatelliteVisibility, satelliteChartSettings, true))));

Write(Include("SatelliteChart", Model.WithParameters(new Arg<IGNSSPlanning, GNSSChartKind, ChartSettings>(planning, GNSSChartKind.Azimuth, chartSettings))));

Write(Include("SatelliteChart", Model.WithParameters(new Arg<IGNSSPlanning, GNSSChartKind, ChartSettings>(planning, GNSSChartKind.Elevation, chartSettings))));

Write(Include("SatelliteChart", Model.WithParameters(new Arg<IGNSSPlanning, GNSSChartKind, ChartSettings>(planning, GNSSChartKind.DilutionOfPrecision, chartSettings))));

Write(Include("SatelliteChart", Model.WithParameters(new Arg<IGNSSPlanning, GNSSChartKind, ChartSettings>(planning, GNSSChartKind.Skyplot, chartSettings))));

WriteLiteral("\r\n");

    if (siteHasObstructions || secondarySitesHaveObstructions)
    {

WriteLiteral("<br />\r\n");

Write(GNSSPlanningsReport_Obstructions);

WriteLiteral("<br />\r\n");

        if (siteHasObstructions)
        {

Write(Include("ObstructionChart", Model.WithParameters(new Arg<IGNSSPlanningSite, ISite>(parameters.Site, planning.Site))));

        }

        if (secondarySitesHaveObstructions
            && planning.SecondarySites != null
            && parameters.SecondarySites != null
            && planning.SecondarySites.Count == parameters.SecondarySites.Count)
        {
            for (var i = 0; i < planning.SecondarySites.Count; i++)
            {
                var secondarySite = planning.SecondarySites[i];
                var secondaryPlanningSite = parameters.SecondarySites[i];
                if (secondarySite != null && secondaryPlanningSite != null)
                {

Write(Include("ObstructionChart", Model.WithParameters(new Arg<IGNSSPlanningSite, ISite>(secondaryPlanningSite, secondarySite))));

                }
            }
        }
    }

WriteLiteral("<br />\r\n");

Write(GNSSPlanningsReport_Almanac);

WriteLiteral("<br />\r\n");

WriteLiteral("\r\n");

    foreach (var messageGroup in parameters.MessageGroups.WhereNotNull())
    {
        var dataSource = (IDataSource)messageGroup.DataSource;

        var date = DateTime.MinValue;
        if (dataSource != null && DataSourceExtensions.TryGetGpsTime(dataSource, out var gpsTime))
        {
            date = Conversion.GPSTimeToDateTime(gpsTime, DateTimeKind.Local);
        }

        var almanacSatellites = messageGroup.GNSSSatelliteIdsInAlmanacs()
            .OrderBy(s => s, GNSSSatelliteIdComparer.Instance)
            .ToList();

WriteLiteral("    ");

Write(GNSSPlanningsReport_Date);

WriteLiteral(": ");

Write(Format.AsDateTime(date, DateTimeFormat.FormatKindDate));

WriteLiteral("<br />\r\n");

WriteLiteral("    ");

Write(GNSSPlanningsReport_Satellites);

WriteLiteral(": ");

Write(Format.AsNumberNoDecimalPlaces(almanacSatellites.Count));

WriteLiteral("<br />\r\n");

        var system = (SatelliteSystem)0x01;
        while ((int)system < 0x20)
        {
            var satellites = almanacSatellites.Where(s => s.System == system);
            if (satellites.Any())
            {

WriteLiteral("        ");

Write(Format.AsEnum(system));

WriteLiteral(": ");

Write(string.Join(", ", satellites));

WriteLiteral("<br />\r\n");

            }

            system = (SatelliteSystem)((int)system << 1);
        }

        var unhealthySatellites = messageGroup.UnhealthyGNSSSatelliteIdsInAlmanacs()
            .OrderBy(s => s, GNSSSatelliteIdComparer.Instance)
            .ToList();

WriteLiteral("    ");

Write(GNSSPlanningsReport_UnhealthySatellites);

WriteLiteral(":");

        if (unhealthySatellites.Count > 0)
        {

WriteLiteral(" ");

Write(string.Join(", ", unhealthySatellites));

WriteLiteral("<br />\r\n");

        }
        else
        {

WriteLiteral(" ");

Write("-");

WriteLiteral("<br />\r\n");

        }

WriteLiteral("\r\n");

WriteLiteral("    ");

Write(GNSSPlanningsReport_FileName);

WriteLiteral(":");

        if (dataSource == null || string.IsNullOrEmpty(dataSource.OriginalFilename))
        {

WriteLiteral(" ");

Write("-");

WriteLiteral("<br />\r\n");

        }
        else
        {

WriteLiteral(" ");

Write(dataSource.OriginalFilename);

WriteLiteral("<br />\r\n");

        }

WriteLiteral("\r\n");

WriteLiteral("<br />\r\n");

    }

WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
