#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSIntervalStatic : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionGNSSIntervalStatic()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

            IGNSSInterval interval = this.Model.DynamicParameters.Interval as IGNSSInterval;
            bool importFixedSolutionOnly = (bool)this.Model.DynamicParameters.ImportFixedSolutionOnly;
            IList<GNSSInstrumentSetupEntity> setups = ((IQueryCache)Model.Content).GNSSIntervalToGNSSInstrumentSetups[interval].ToList<GNSSInstrumentSetupEntity>();
            if (setups.Count != 1)
            {
                return;
            }
            GNSSInstrumentSetupEntity instrumentSetup = setups.FirstOrDefault<GNSSInstrumentSetupEntity>();
            if (instrumentSetup == null || instrumentSetup.TechnicalPoint == null)
            {
                return;
            }
            IUnitSettings dynamicParameters = this.Model.DynamicParameters.UnitSettings as IUnitSettings ?? this.Model.ProjectSettings.UnitSettings;
            DateTimeFormat dateTimeFormat = ((this.Model.GNSSSettings != null) ? this.Model.GNSSSettings.DateTimeFormat : null) ?? DateTimeFormat.Default;
            TimeSpanFormat rangeFormat = ((this.Model.GNSSSettings != null) ? this.Model.GNSSSettings.TimeSpanFormat : null) ?? TimeSpanFormat.Default;
            double trueVerticalAntennaHeight = instrumentSetup.TrueVerticalAntennaHeight(double.NaN);
            DateTime roundedStart = interval.StartOfOccupation.ToDateTime(DateTimeKind.Local);
            TimeSpan occupationTime = interval.OccupationTime;
            DateTime roundedEnd = DateTimeFormatter.Default.RoundInterval(ref roundedStart, ref occupationTime, dateTimeFormat);
            ITechnicalPoint point = (ITechnicalPoint)instrumentSetup.TechnicalPoint;
            ExtendedPosition extendedPosition = new ExtendedPosition(point, this.Model.OrdinateProvider, this.Model.TransformationSetProvider);
            bool isVirtualReferenceStation = instrumentSetup.IsVirtualReferenceStation();
            string name = "";
            if (isVirtualReferenceStation)
            {
                name = instrumentSetup.VRSInfo.Creator;
                if (instrumentSetup.VRSInfo.AuxiliarySiteNames != null)
                {
                    base.Format.AsText(string.Join(",", instrumentSetup.VRSInfo.AuxiliarySiteNames));
                }
                base.Format.AsText(instrumentSetup.VRSInfo.MasterSiteName);
            }
            string stationIdName = isVirtualReferenceStation ? Resources.ReportSection_GNSSBaseline_VirtualReferenceStationId : Resources.ReportSection_GNSSBaseline_StationId;
            stationIdName += " ";
            string stationHeader = stationIdName + ((instrumentSetup.TechnicalPoint != null) ? point.PointId() : "");

            if (importFixedSolutionOnly)
            {
WriteLiteral("<div>\r\n  <b>");
Write(stationHeader);
WriteLiteral("</b><br />");
            }
            else
            {
WriteLiteral("<div>\r\n  ");
Write(stationHeader);
WriteLiteral("<br />");
            }

WriteLiteral("\r\n  ");
Write(Resources.ReportSection_GNSSTrack_AntennaIGSName);
WriteLiteral(": <i>");
Write(((interval.Track != null) && (interval.Track.AntennaInfo != null)) ? interval.Track.AntennaInfo.IGSName : "");
WriteLiteral("</i><br />\r\n  ");
Write(Resources.ReportSection_GNSSTrack_OccupationMode);
WriteLiteral(": <i>");
Write(this.Format.AsEnum(interval.OccupationKind));
WriteLiteral("</i><br />");
Write(Resources.ReportSection_GNSSBaseline_PointRole);
WriteLiteral(": <i>");
Write((point != null) ? this.Format.AsEnum(point.PointRole) : "");
WriteLiteral("</i><br />\r\n  ");
Write(Resources.ReportSection_GNSSTrack_ReceiverName);
WriteLiteral(": <i>");
Write(((interval.Track != null) && (interval.Track.InstrumentInfo != null)) ? interval.Track.InstrumentInfo.IGSName : "");
WriteLiteral("</i><br />\r\n  ");
Write(Resources.ReportSection_GNSSTrack_StartTime);
WriteLiteral(": <i>");
Write(this.Format.AsDateTime(roundedStart, dateTimeFormat));
WriteLiteral("</i><br />");
Write(Resources.ReportSection_GNSSTrack_SatelliteSystems);
WriteLiteral(": <i>");
Write(((interval.Track != null) && (interval.Track.Observations != null)) ? this.Format.AsEnum(interval.Track.Observations.System) : "");
WriteLiteral("</i><br />");
Write(Resources.ReportSection_GNSSTrack_ReceiverSerialNumber);
WriteLiteral(": <i>");
Write(((interval.Track != null) && (interval.Track.InstrumentInfo != null)) ? interval.Track.InstrumentInfo.SerialNumber : "");
WriteLiteral("</i><br />\r\n  ");
Write(Resources.ReportSection_GNSSTrack_EndTime);
WriteLiteral(": <i>");
Write(this.Format.AsDateTime(roundedEnd, dateTimeFormat));
WriteLiteral("</i><br />");
Write(Resources.SamplingRate);
WriteLiteral(": <i>");
Write(this.Format.AsNumberWith2DecimalPlaces(interval.LoggingRate.TotalSeconds));
WriteLiteral(" ");
Write(Resources.Abbreviation_Second);
WriteLiteral("</i><br />");
Write(Resources.ReportSection_GNSSTrack_AntennaHeight);
WriteLiteral(": <i>");
Write(Double.IsNaN(trueVerticalAntennaHeight) ? "" : this.Format.AsDistance(trueVerticalAntennaHeight, dynamicParameters.DistanceUnit, dynamicParameters.DistanceUnitPrecision));
WriteLiteral("</i><br />\r\n  ");
Write(Resources.ReportSection_GNSSTrack_Duration);
WriteLiteral(": <i>");
Write(this.Format.AsTimeSpan(occupationTime, rangeFormat));
WriteLiteral("</i><br />\r\n  ");
Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Latitude);
WriteLiteral(": ");
Write(this.Format.AsLatitude(extendedPosition.WGS84Latitude, dynamicParameters.LatLongUnit, dynamicParameters.LatLongUnitPrecision));
WriteLiteral("<br />");
Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_X);
WriteLiteral(": ");
Write(this.Format.AsDistance(extendedPosition.WGS84CartesianX, dynamicParameters.DistanceUnit, dynamicParameters.DistanceUnitPrecision));
WriteLiteral("<br />");
Write(this.Model.OrdinateProvider.FirstHeader);
WriteLiteral(": ");
Write(this.Format.AsDistance(this.Model.OrdinateProvider.GetFirstValue(point),
                             dynamicParameters.DistanceUnit,
                             dynamicParameters.DistanceUnitPrecision));
WriteLiteral("<br />\r\n  ");
Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Longitude);
WriteLiteral(": ");
Write(this.Format.AsLongitude(extendedPosition.WGS84Longitude, dynamicParameters.LatLongUnit, dynamicParameters.LatLongUnitPrecision));
WriteLiteral("<br />");
Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Y);
WriteLiteral(": ");
Write(this.Format.AsDistance(extendedPosition.WGS84CartesianY, dynamicParameters.DistanceUnit, dynamicParameters.DistanceUnitPrecision));
WriteLiteral("<br />");
Write(this.Model.OrdinateProvider.SecondHeader);
WriteLiteral(": ");
Write(this.Format.AsDistance(this.Model.OrdinateProvider.GetSecondValue(point),
                             dynamicParameters.DistanceUnit,
                             dynamicParameters.DistanceUnitPrecision));
WriteLiteral("<br />\r\n  ");
Write(Resources.ReportSection_GNSSBaselines_EllipHgt_Abbreviated);
WriteLiteral(":");
Write(this.Format.AsDistance(extendedPosition.WGS84EllipsoidalHeight,dynamicParameters.DistanceUnit,dynamicParameters.DistanceUnitPrecision));
WriteLiteral("<br />");
Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_WGS84_Z);
WriteLiteral(": ");
Write(this.Format.AsDistance(extendedPosition.WGS84CartesianZ, dynamicParameters.DistanceUnit, dynamicParameters.DistanceUnitPrecision));
WriteLiteral("<br />");
Write(Alrinor.Sprout.Workspace.Properties.Resources.OrdinateProvider_Orthometric_Height);
WriteLiteral(": ");
Write(this.Format.AsDistance(this.Model.OrdinateProvider.GetThirdValue(point),
                             dynamicParameters.DistanceUnit,
                             dynamicParameters.DistanceUnitPrecision));
WriteLiteral("<br />\r\n");

            if (isVirtualReferenceStation)
            {
WriteLiteral("  <div>\r\n  ");
WriteLiteral("<b>");
Write(Resources.ReportSection_VirtualRinex_Header);
WriteLiteral("</b>");
WriteLiteral("<br />\r\n  ");
Write(Resources.ReportSection_VirtualRinex_Creator);
WriteLiteral(": <i>");
Write(name);
WriteLiteral("</i><br />\r\n");
WriteLiteral("  </div>\r\n");
            }

WriteLiteral("</div>\r\n");
        }
    }
}
