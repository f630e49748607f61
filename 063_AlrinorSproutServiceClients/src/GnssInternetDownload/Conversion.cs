/*
 * Maps a download-service reference station into the domain GNSS reference station by copying its
 * identity fields and building a WGS84 XYZ position and a sampling interval.
 */
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Service.Contracts.GnssInternetDownload.Models;
using System;

namespace Alrinor.Sprout.Service.Clients.GnssInternetDownload
{
    internal static class Conversion
    {
        /// <summary>
        /// Latitude goes into X and longitude into Y, both read as decimal degrees. A missing
        /// altitude becomes 0, and SamplingRate is taken as seconds, so 30 yields a 30-second
        /// TimeSpan.
        /// </summary>
        public static GNSSReferenceStation ToGNSSReferenceStation(this ReferenceStation station)
        {
            var gnssReferenceStation = new GNSSReferenceStation
            {
                DataProvider = station.DataProvider,
                Name = station.Name,
                StationId = station.StationId,
                Position = new Dom.Position
                {
                    CRS = new Dom.CoordinateReferenceSystem(Dom.CoordinateReferenceSystem.WGS84),
                    Dimension = DimensionKind.XYZ,
                    X = station.Latitude.ToLatitude(AngularUnit.DecimalDegrees),
                    Y = station.Longitude.ToLongitude(AngularUnit.DecimalDegrees),
                    Z = station.Altitude.GetValueOrDefault()
                },
                SamplingRate = TimeSpan.FromSeconds(station.SamplingRate),
            };

            return gnssReferenceStation;
        }
    }
}
