namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    using IPosition = Alrinor.Sprout.Dom.IPosition;
    using Position = Alrinor.Sprout.Dom.Position;
    using WorkspaceResources = Alrinor.Sprout.Workspace.Properties.Resources;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionGNSSProcessingMiscellaneousPoints : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public override void Execute()
        {
            WriteLiteral("\r\n");

            var positions = Model.DynamicParameters.Positions as IEnumerable<IGNSSPosition>;
            IGNSSKernelResult kernelResult = Model.DynamicParameters.KernelResult;
            IGNSSProcessingParameters parameters = Model.DynamicParameters.KernelResult.Parameters;
            var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;

            var dateTimeFormat = base.Model.Settings?.DateTimeFormat ?? DateTimeFormat.MediumDateLongTime;
            var timeSpanFormat = base.Model.GNSSSettings?.TimeSpanFormat ?? TimeSpanFormat.Default;
            var coordinateOrder = base.Model.OrdinateProvider?.CoordinateOrder ?? CoordinateOrder.EastingNorthing;

            var title = Model.DynamicParameters.Title;

            var firstPosition = positions.FirstOrDefault();
            if (firstPosition == null)
            {
                return;
            }

            var lastPosition = positions.LastOrDefault();

            var isReference = firstPosition.IsReference;
            IGNSSInstrumentSetup referenceSetup = isReference ? null : firstPosition.ReferenceSetup;
            IGNSSInstrumentSetup setup = isReference ? firstPosition.ReferenceSetup : firstPosition.RoverSetup;

            var antennaLookup = GNSSAntenna.CreateAntennaLookup(base.Model.Content.GNSSAntennas);
            var correctionKind = parameters.AntennaCorrectionKind;
            var calibrationName = parameters.AntennaCalibrationName;

            WriteLiteral("\r\n");

            if (referenceSetup == null && !isReference)
            {
                return;
            }

            if (setup == null)
            {
                return;
            }

            var referenceTrack = (referenceSetup?.Interval as IGNSSInterval)?.Track;
            var track = (setup.Interval as IGNSSInterval)?.Track;

            IGNSSAntennaInfo referenceAntennaInfo = null;
            IGNSSAntennaCalibration referenceCalibration = null;
            List<IGNSSAntenna> referenceAntennas;
            if (referenceTrack != null && GNSSAntenna.TryGetAntennas(antennaLookup, referenceTrack.AntennaInfo, out referenceAntennas))
            {
                referenceAntennaInfo = referenceTrack.AntennaInfo;
                var referenceAntenna = referenceAntennas.FirstOrDefault();
                if (referenceAntenna != null && referenceAntenna.Calibrations != null)
                {
                    foreach (var calibration in referenceAntenna.Calibrations)
                    {
                        if (calibration.CalibrationValues != null && calibration.CorrectionKind == correctionKind && string.Equals(calibration.Name, calibrationName))
                        {
                            referenceCalibration = calibration;
                            break;
                        }
                    }
                }
            }

            IGNSSAntennaInfo roverAntennaInfo = null;
            IGNSSAntennaCalibration roverCalibration = null;
            List<IGNSSAntenna> roverAntennas;
            if (track != null && GNSSAntenna.TryGetAntennas(antennaLookup, track.AntennaInfo, out roverAntennas))
            {
                roverAntennaInfo = track.AntennaInfo;
                var roverAntenna = roverAntennas.FirstOrDefault();
                if (roverAntenna != null && roverAntenna.Calibrations != null)
                {
                    foreach (var calibration in roverAntenna.Calibrations)
                    {
                        if (calibration.CalibrationValues != null && calibration.CorrectionKind == correctionKind && string.Equals(calibration.Name, calibrationName))
                        {
                            roverCalibration = calibration;
                            break;
                        }
                    }
                }
            }

            IPosition referenceGeocentric = null;
            IPosition referenceGeodetic = null;
            if (referenceSetup != null)
            {
                var referencePosition = referenceSetup.Position;
                if (referencePosition.IsGeocentric())
                {
                    referenceGeocentric = new Position(referencePosition);
                    referenceGeodetic = new Position(referencePosition);
                    if (!referenceGeodetic.TryConvertToGeodetic())
                    {
                        referenceGeodetic = null;
                    }
                }
                else if (referencePosition.IsGeodetic())
                {
                    referenceGeocentric = new Position(referencePosition);
                    referenceGeodetic = new Position(referencePosition);
                    if (!referenceGeocentric.TryConvertToGeocentric())
                    {
                        referenceGeocentric = null;
                    }
                }
            }

            WriteLiteral("<div class=\"misc-table-container\">\r\n    <h3>");
            Write(title);
            WriteLiteral("</h3>\r\n    <table class=\"ReportTable baseline-report\">\r\n");
            WriteLiteral("        <tr>\r\n            <th scope=\"col\" class=\"row-label\">");
            Write(Resources.GnssProcessingReport_Acquisition);
            WriteLiteral("</th>\r\n");
            WriteLiteral("        </tr>\r\n");

            var startTime = firstPosition.StartOfOccupation.ToDateTime(DateTimeKind.Local);
            var duration = firstPosition.OccupationTime;
            if (lastPosition != null)
            {
                duration = lastPosition.StartOfOccupation + lastPosition.OccupationTime - firstPosition.StartOfOccupation;
            }

            var endTime = DateTimeFormatter.Default.RoundInterval(ref startTime, ref duration, dateTimeFormat);

            WriteLiteral("        <tr>\r\n            <td class=\"row-label\">");
            Write(Resources.GnssProcessingReport_StartEndTime);
            WriteLiteral("</td>\r\n");
            if (track != null)
            {
                WriteLiteral("            <td colspan=\"2\">");
                Write(Format.AsDateTime(startTime, dateTimeFormat));
                WriteLiteral(" &ndash; ");
                Write(Format.AsDateTime(endTime, dateTimeFormat));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("            <td colspan=\"2\">");
                Write("&ndash;");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
            Write(Resources.GnssProcessingReport_Duration);
            WriteLiteral("</td>\r\n");
            if (track != null)
            {
                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(Format.AsTimeSpan(duration, timeSpanFormat));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("            <td class=\"show-column-divider\">");
                Write("&ndash;");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
            Write(Resources.GnssProcessingReport_Points);
            WriteLiteral("</td>\r\n            <td colspan=\"2\">");
            Write(positions.Count());
            WriteLiteral("</td>\r\n        </tr>\r\n");

            WriteLiteral("        <tr>\r\n            <th scope=\"col\" class=\"row-label\">");
            Write(Resources.GnssProcessingReport_Setups);
            WriteLiteral("</th>\r\n");
            WriteLiteral("\r\n");
            if (isReference)
            {
                WriteLiteral("            <th scope=\"col\"></th>\r\n");
                WriteLiteral("            <th scope=\"col\"></th>\r\n");
            }
            else
            {
                WriteLiteral("            <th scope=\"col\">");
                Write(Resources.GnssProcessingReport_Reference);
                WriteLiteral(" &ndash; ");
                Write(referenceSetup.PointId());
                WriteLiteral("</th>\r\n");
                WriteLiteral("            <th scope=\"col\">");
                Write(Resources.GnssProcessingReport_Rover);
                WriteLiteral("</th>\r\n");
            }

            WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
            Write(Resources.GnssProcessingReport_Receiver);
            WriteLiteral("</td>\r\n");
            if (!isReference)
            {
                if (referenceTrack != null && referenceTrack.InstrumentInfo != null)
                {
                    WriteLiteral("            <td>");
                    Write(string.IsNullOrEmpty(referenceTrack.InstrumentInfo.Name) ? "&ndash;" : referenceTrack.InstrumentInfo.Name);
                    WriteLiteral("<br />");
                    Write(string.IsNullOrEmpty(referenceTrack.InstrumentInfo.SerialNumber) ? "&ndash;" : referenceTrack.InstrumentInfo.SerialNumber);
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }
            }

            if (track != null && track.InstrumentInfo != null)
            {
                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(string.IsNullOrEmpty(track.InstrumentInfo.Name) ? "&ndash;" : track.InstrumentInfo.Name);
                WriteLiteral("<br />");
                Write(string.IsNullOrEmpty(track.InstrumentInfo.SerialNumber) ? "&ndash;" : track.InstrumentInfo.SerialNumber);
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("            <td class=\"show-column-divider\">");
                Write("&ndash;");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
            Write(Resources.GnssProcessingReport_Antenna);
            WriteLiteral("</td>\r\n");
            if (!isReference)
            {
                if (referenceTrack != null && referenceTrack.AntennaInfo != null)
                {
                    WriteLiteral("            <td>");
                    Write(referenceTrack.AntennaInfo.GetDisplayIGSName());
                    WriteLiteral("<br />");
                    Write(string.IsNullOrEmpty(referenceTrack.AntennaInfo.SerialNumber) ? "&ndash;" : referenceTrack.AntennaInfo.SerialNumber);
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }
            }

            if (track != null && track.AntennaInfo != null)
            {
                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(track.AntennaInfo.GetDisplayIGSName());
                WriteLiteral("<br />");
                Write(string.IsNullOrEmpty(track.AntennaInfo.SerialNumber) ? "&ndash;" : track.AntennaInfo.SerialNumber);
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("            <td class=\"show-column-divider\">");
                Write("&ndash;");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
            Write(Resources.GnssProcessingReport_HeightReading);
            WriteLiteral("</td>\r\n");
            if (!isReference)
            {
                if (!double.IsNaN(referenceSetup.HeightReading))
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(referenceSetup.HeightReading, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }
            }

            if (double.IsNaN(setup.HeightReading))
            {
                WriteLiteral("            <td class=\"show-column-divider\">");
                Write("&ndash;");
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(Format.AsDistance(setup.HeightReading, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
            Write(Resources.GnssProcessingReport_AntennaHeight);
            WriteLiteral("</td>\r\n");
            if (!isReference)
            {
                if (!double.IsNaN(referenceSetup.AntennaHeight))
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(referenceSetup.AntennaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }
            }

            WriteLiteral("\r\n");
            if (double.IsNaN(setup.AntennaHeight))
            {
                WriteLiteral("            <td class=\"show-column-divider\">");
                Write("&ndash;");
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(Format.AsDistance(setup.AntennaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
            Write(Resources.GnssProcessingReport_PhaseCenterHeight);
            WriteLiteral("</td>\r\n");
            if (!isReference)
            {
                var referencePhaseCenterHeight = referenceSetup.GetAntennaPhaseCenterHeight(double.NaN);
                if (double.IsNaN(referencePhaseCenterHeight))
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(referencePhaseCenterHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
            }

            WriteLiteral("\r\n");
            var phaseCenterHeight = setup.GetAntennaPhaseCenterHeight(double.NaN);
            if (!double.IsNaN(phaseCenterHeight))
            {
                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(Format.AsDistance(phaseCenterHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("            <td class=\"show-column-divider\">");
                Write("&ndash;");
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("        </tr>\r\n    </table>\r\n");

            if (referenceCalibration != null || roverCalibration != null)
            {
                Write(Include("ReportSectionGNSSProcessingAntennaCalibration", base.Model.WithParameters(new
                {
                    ReferenceAntenna = referenceAntennaInfo,
                    ReferenceCalibration = referenceCalibration,
                    RoverAntenna = roverAntennaInfo,
                    RoverCalibration = roverCalibration,
                    UnitSettings = unitSettings
                })));
            }

            if (!isReference)
            {
                WriteLiteral("    <table class=\"ReportTable baseline-report\">\r\n        <tr>\r\n            <th scope=\"col\" class=\"row-label\" colspan=\"4\">");
                Write(Resources.GnssProcessingReport_ReferencePoint);
                WriteLiteral("</th>\r\n");
                WriteLiteral("        <tr>\r\n            <td class=\"row-label\">");
                Write(Resources.GnssProcessingReport_StartTime);
                WriteLiteral("</td>\r\n");
                if (referenceTrack != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDateTime(referenceTrack.StartTime.ToDateTime(DateTimeKind.Local), dateTimeFormat));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Latitude);
                WriteLiteral("</td>\r\n");
                if (referenceGeodetic != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsLatitude(referenceGeodetic.X, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_X);
                WriteLiteral("</td>\r\n");
                if (referenceGeocentric != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(referenceGeocentric.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(Resources.GnssProcessingReport_PointRole);
                WriteLiteral("</td>\r\n");
                if (referenceSetup != null && referenceSetup.Point != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsEnum(referenceSetup.Point.Role));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Longitude);
                WriteLiteral("</td>\r\n");
                if (referenceGeodetic != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsLongitude(referenceGeodetic.Y, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Y);
                WriteLiteral("</td>\r\n");
                if (referenceGeocentric != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(referenceGeocentric.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Height);
                WriteLiteral("</td>\r\n");
                if (referenceGeodetic != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(referenceGeodetic.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Z);
                WriteLiteral("</td>\r\n");
                if (referenceGeocentric != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(referenceGeocentric.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n    </table>\r\n");
            }

            foreach (var position in positions)
            {
                IGNSSInstrumentSetup positionSetup = isReference ? position.ReferenceSetup : position.RoverSetup;
                if (positionSetup == null)
                {
                    continue;
                }

                IPosition measuredPosition = null;
                IPosition geodeticPosition = null;
                var sdX = double.NaN;
                var sdY = double.NaN;
                var sdZ = double.NaN;
                var quality1D = double.NaN;
                var quality2D = double.NaN;
                var quality3D = double.NaN;
                var sdLatitude = double.NaN;
                var sdLongitude = double.NaN;
                var sdHeight = double.NaN;

                if (!position.BaselineFlags.HasFlag(GNSSBaselineFlags.Failed))
                {
                    measuredPosition = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.Wgs84Geocentric), position.X, position.Y, position.Z, DimensionKind.ThreeD)
                    {
                        Quality = new Quality(position.Quality)
                    };

                    if (measuredPosition.Quality != null)
                    {
                        QualityExtensions.ComputeStandardDeviations(measuredPosition.Quality, out sdX, out sdY, out sdZ);
                    }

                    geodeticPosition = new Position(measuredPosition);
                    if (!geodeticPosition.TryConvertToGeodetic())
                    {
                        geodeticPosition = null;
                    }

                    if (geodeticPosition != null && geodeticPosition.Quality != null)
                    {
                        QualityExtensions.ComputeStandardDeviations(geodeticPosition.Quality, out sdLatitude, out sdLongitude, out sdHeight);
                        QualityExtensions.ComputeCoordinateQuality(geodeticPosition.Quality, out quality2D, out quality1D, out quality3D);
                    }
                }

                var slopeDistance = position.SlopeDistance;
                double slopeDistanceSd;
                position.CalculateStandardDeviationLength(out slopeDistanceSd);

                var extendedPosition = new ExtendedPosition(measuredPosition, positionSetup.DataSource, base.Model.OrdinateProvider, base.Model.TransformationSetProvider);

                var deltaLatitude = double.NaN;
                var deltaLongitude = double.NaN;
                var deltaHeight = double.NaN;
                if (referenceGeodetic != null && geodeticPosition != null)
                {
                    deltaLatitude = AngleHelper.Difference(referenceGeodetic.X, geodeticPosition.X);
                    deltaLongitude = AngleHelper.Difference(referenceGeodetic.Y, geodeticPosition.Y);
                    deltaHeight = geodeticPosition.Z - referenceGeodetic.Z;
                }

                var pointName = positionSetup.PointId();
                if (string.IsNullOrEmpty(pointName))
                {
                    pointName = position.Name;
                }

                var occupationStart = position.StartOfOccupation.ToDateTime(DateTimeKind.Local);
                var occupationTime = position.OccupationTime;
                var occupationEnd = DateTimeFormatter.Default.RoundInterval(ref occupationStart, ref occupationTime, dateTimeFormat);

                if (isReference)
                {
                    WriteLiteral("    <table class=\"ReportTable baseline-report\">\r\n        <tr>\r\n            <th scope=\"col\" class=\"row-label\" colspan=\"4\">");
                    Write(pointName);
                    WriteLiteral("</th>\r\n");
                }
                else
                {
                    WriteLiteral("    <table class=\"ReportTable baseline-report\">\r\n        <tr>\r\n            <th scope=\"col\" class=\"row-label\" colspan=\"4\">");
                    Write(Resources.GnssProcessingReport_Baseline);
                    WriteLiteral(": ");
                    Write(referenceSetup.PointId());
                    WriteLiteral(" &ndash; ");
                    Write(pointName);
                    WriteLiteral("</th>\r\n");
                }

                WriteLiteral("        <tr>\r\n            <td class=\"row-label\" colspan=\"4\">");
                Write(Resources.GnssProcessingReport_Acquisition);
                WriteLiteral("</td>\r\n        </tr>\r\n");
                WriteLiteral("        <tr>\r\n            <td class=\"row-label\">");
                Write(Resources.GnssProcessingReport_StartEndTime);
                WriteLiteral("</td>\r\n            <td>");
                Write(Format.AsDateTime(occupationStart, dateTimeFormat));
                WriteLiteral(" &ndash; ");
                Write(Format.AsDateTime(occupationEnd, dateTimeFormat));
                WriteLiteral("</td>\r\n            <td class=\"row-label\">");
                Write(Resources.GnssProcessingReport_Duration);
                WriteLiteral("</td>\r\n            <td>");
                Write(Format.AsTimeSpan(occupationTime, timeSpanFormat));
                WriteLiteral("</td>\r\n        </tr>\r\n    </table>\r\n");

                WriteLiteral("    <table class=\"ReportTable baseline-report\">\r\n        <tr>\r\n            <th scope=\"col\" class=\"row-label\" colspan=\"4\">");
                Write(Resources.GnssProcessingReport_Coordinates);
                WriteLiteral("</th>\r\n");
                WriteLiteral("        <tr>\r\n            <td class=\"row-label\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Latitude);
                WriteLiteral("</td>\r\n");
                if (geodeticPosition != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsLatitude(geodeticPosition.X, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                if (coordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    WriteLiteral("            <td>");
                    Write(WorkspaceResources.OrdinateProvider_Easting);
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write(WorkspaceResources.OrdinateProvider_Northing);
                    WriteLiteral("</td>\r\n");
                }

                if (extendedPosition != null)
                {
                    if (coordinateOrder == CoordinateOrder.EastingNorthing && !double.IsNaN(extendedPosition.Easting))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(extendedPosition.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else if (coordinateOrder == CoordinateOrder.NorthingEasting && !double.IsNaN(extendedPosition.Northing))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(extendedPosition.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Longitude);
                WriteLiteral("</td>\r\n");
                if (geodeticPosition != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsLongitude(geodeticPosition.Y, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                if (coordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    WriteLiteral("            <td>");
                    Write(WorkspaceResources.OrdinateProvider_Northing);
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write(WorkspaceResources.OrdinateProvider_Easting);
                    WriteLiteral("</td>\r\n");
                }

                if (extendedPosition == null)
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }
                else if (coordinateOrder == CoordinateOrder.EastingNorthing && !double.IsNaN(extendedPosition.Northing))
                {
                    WriteLiteral("            <td class=\"number\">");
                    Write(Format.AsDistance(extendedPosition.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else if (coordinateOrder == CoordinateOrder.NorthingEasting && !double.IsNaN(extendedPosition.Easting))
                {
                    WriteLiteral("            <td class=\"number\">");
                    Write(Format.AsDistance(extendedPosition.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td class=\"number\">");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Height);
                WriteLiteral("</td>\r\n");
                if (geodeticPosition != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(geodeticPosition.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(WorkspaceResources.OrdinateProvider_Elevation);
                WriteLiteral("</td>\r\n");
                if (extendedPosition != null && !double.IsNaN(extendedPosition.Elevation))
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(extendedPosition.Elevation, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_X);
                WriteLiteral("</td>\r\n");
                if (measuredPosition != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(measuredPosition.X, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Y);
                WriteLiteral("</td>\r\n");
                if (measuredPosition != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(measuredPosition.Y, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Z);
                WriteLiteral("</td>\r\n");
                if (measuredPosition != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(measuredPosition.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n    </table>\r\n");

                if (!isReference)
                {
                    WriteLiteral("    <table class=\"ReportTable baseline-report\">\r\n        <tr>\r\n            <td class=\"row-label\" colspan=\"4\">");
                    Write(Resources.GnssProcessingReport_BaselineVectorAndQuality);
                    WriteLiteral("</td>\r\n        </tr>\r\n");

                    WriteLiteral("        <tr>\r\n            <td class=\"row-label\">");
                    Write(Resources.GnssProcessingReport_DeltaLatitude);
                    WriteLiteral("</td>\r\n");
                    if (double.IsNaN(deltaLatitude))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsRawAngle(deltaLatitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("            <td>");
                    Write(Resources.GnssProcessingReport_StandardDeviation);
                    WriteLiteral(" ");
                    Write(Resources.GnssProcessingReport_DeltaLatitude);
                    WriteLiteral("</td>\r\n");
                    if (!double.IsNaN(sdLatitude))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(sdLatitude, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                    Write(Resources.GnssProcessingReport_DeltaLongitude);
                    WriteLiteral("</td>\r\n");
                    if (double.IsNaN(deltaLongitude))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsRawAngle(deltaLongitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("            <td>");
                    Write(Resources.GnssProcessingReport_StandardDeviation);
                    WriteLiteral(" ");
                    Write(Resources.GnssProcessingReport_DeltaLongitude);
                    WriteLiteral("</td>\r\n");
                    if (!double.IsNaN(sdLongitude))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(sdLongitude, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                    Write(Resources.GnssProcessingReport_DeltaHeight);
                    WriteLiteral("</td>\r\n");
                    if (double.IsNaN(deltaHeight))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(deltaHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("            <td>");
                    Write(Resources.GnssProcessingReport_StandardDeviation);
                    WriteLiteral(" ");
                    Write(Resources.GnssProcessingReport_DeltaHeight);
                    WriteLiteral("</td>\r\n");
                    if (!double.IsNaN(sdHeight))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(sdHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                    Write(Resources.GnssProcessingReport_DeltaX);
                    WriteLiteral("</td>\r\n");
                    if (double.IsNaN(position.DX))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(position.DX, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("            <td>");
                    Write(Resources.GnssProcessingReport_StandardDeviation);
                    WriteLiteral(" ");
                    Write(Resources.GnssProcessingReport_DeltaX);
                    WriteLiteral("</td>\r\n");
                    if (!double.IsNaN(sdX))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(sdX, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                    Write(Resources.GnssProcessingReport_DeltaY);
                    WriteLiteral("</td>\r\n");
                    if (double.IsNaN(position.DY))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(position.DY, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("            <td>");
                    Write(Resources.GnssProcessingReport_StandardDeviation);
                    WriteLiteral(" ");
                    Write(Resources.GnssProcessingReport_DeltaY);
                    WriteLiteral("</td>\r\n");
                    if (!double.IsNaN(sdY))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(sdY, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                    Write(Resources.GnssProcessingReport_DeltaZ);
                    WriteLiteral("</td>\r\n");
                    if (double.IsNaN(position.DZ))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(position.DZ, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("            <td>");
                    Write(Resources.GnssProcessingReport_StandardDeviation);
                    WriteLiteral(" ");
                    Write(Resources.GnssProcessingReport_DeltaZ);
                    WriteLiteral("</td>\r\n");
                    if (!double.IsNaN(sdZ))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(sdZ, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                    Write(Resources.GnssProcessingReport_SlopeDistance);
                    WriteLiteral("</td>\r\n");
                    if (!double.IsNaN(slopeDistance))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(slopeDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("            <td>");
                    Write(Resources.GnssProcessingReport_StandardDeviation);
                    WriteLiteral(" ");
                    Write(Resources.GnssProcessingReport_SlopeDistance);
                    WriteLiteral("</td>\r\n");
                    if (double.IsNaN(slopeDistanceSd))
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write("&ndash;");
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <td class=\"number\">");
                        Write(Format.AsDistance(slopeDistanceSd, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("        </tr>\r\n    </table>\r\n");
                }

                var quality = measuredPosition?.Quality;

                WriteLiteral("    <table class=\"ReportTable baseline-report\">\r\n");
                WriteLiteral("        <tr>\r\n            <td class=\"row-label\">");
                Write(Resources.GnssProcessingReport_Quality_Rms);
                WriteLiteral("</td>\r\n");
                if (quality != null)
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(quality.Rms, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(Resources.GnssProcessingReport_Quality_1D);
                WriteLiteral("</td>\r\n");
                if (double.IsNaN(quality1D))
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(quality1D, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(Resources.GnssProcessingReport_Quality_Q11);
                WriteLiteral("</td>\r\n");
                if (quality != null && !double.IsNaN(quality.Q11))
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsNumber(quality.Q11, 8));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(Resources.GnssProcessingReport_Quality_2D);
                WriteLiteral("</td>\r\n");
                if (!double.IsNaN(quality2D))
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(quality2D, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(Resources.GnssProcessingReport_Quality_Q12);
                WriteLiteral("</td>\r\n");
                if (quality != null && !double.IsNaN(quality.Q12))
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsNumber(quality.Q12, 8));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("            <td class=\"show-column-divider\">");
                Write(Resources.GnssProcessingReport_Quality_3D);
                WriteLiteral("</td>\r\n");
                if (!double.IsNaN(quality3D))
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsDistance(quality3D, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(Resources.GnssProcessingReport_Quality_Q13);
                WriteLiteral("</td>\r\n");
                if (quality != null && !double.IsNaN(quality.Q13))
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsNumber(quality.Q13, 8));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(Resources.GnssProcessingReport_Quality_Q22);
                WriteLiteral("</td>\r\n");
                if (quality != null && !double.IsNaN(quality.Q22))
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsNumber(quality.Q22, 8));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(Resources.GnssProcessingReport_Quality_Q23);
                WriteLiteral("</td>\r\n");
                if (quality != null && !double.IsNaN(quality.Q23))
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsNumber(quality.Q23, 8));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n        <tr>\r\n            <td class=\"row-label\">");
                Write(Resources.GnssProcessingReport_Quality_Q33);
                WriteLiteral("</td>\r\n");
                if (quality != null && !double.IsNaN(quality.Q33))
                {
                    WriteLiteral("            <td>");
                    Write(Format.AsNumber(quality.Q33, 8));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("            <td>");
                    Write("&ndash;");
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("        </tr>\r\n    </table>\r\n");
                WriteLiteral("    <table class=\"ReportTable baseline-report\">\r\n");
                Write(Include("ReportSectionGNSSProcessingPositionQuality", base.Model.WithParameters(new
                {
                    Position = position,
                    KernelResult = kernelResult
                })));
            }
        }
    }
}
