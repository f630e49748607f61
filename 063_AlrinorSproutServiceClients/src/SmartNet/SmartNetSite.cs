using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Utility;
using GnssSatelliteSystem = Alrinor.Sprout.Dom.Gnss.SatelliteSystem;

namespace Alrinor.Sprout.Service.Clients.SmartNet
{
    /// <summary>
    /// Represents SmartNet site.
    /// </summary>
    [Serializable]
    internal sealed class SmartNetSite
    {
        /// <summary>
        /// Gets or sets the antenna type.
        /// </summary>
        public string AntennaType { get; set; }

        /// <summary>
        /// Gets or sets the data paths.
        /// </summary>
        public Dictionary<string, object> DataPaths { get; set; }

        /// <summary>
        /// Gets or sets the data rate.
        /// </summary>
        public TimeSpan DataRate { get; set; }

        /// <summary>
        /// Gets or sets the elevation mask.
        /// </summary>
        public int ElevationMask { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Gets or sets whether the site is deleted.
        /// </summary>
        public bool Isdeleted { get; set; }

        /// <summary>
        /// Gets or sets the last update timestamp.
        /// </summary>
        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// Gets or sets the marker name.
        /// </summary>
        public string MarkerName { get; set; }

        /// <summary>
        /// Gets or sets the marker number.
        /// </summary>
        public string MarkerNumber { get; set; }

        /// <summary>
        /// Gets or sets the receiver type.
        /// </summary>
        public string ReceiverType { get; set; }

        /// <summary>
        /// Gets or sets the satellite system.
        /// </summary>
        public string SatelliteSystem { get; set; }

        /// <summary>
        /// Gets or sets the site code.
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// Gets or sets the site id.
        /// </summary>
        public int SiteId { get; set; }

        /// <summary>
        /// Gets or sets the site name.
        /// </summary>
        public string SiteName { get; set; }

        /// <summary>
        /// Gets or sets the site status.
        /// </summary>
        public SiteStatus Status { get; set; }

        /// <summary>
        /// Creates GNSS reference station for this site.
        /// </summary>
        /// <param name="gnssDataProvider">The GNSS data provider.</param>
        /// <returns>The GNSS reference station.</returns>
        public GNSSReferenceStation ToGnssReferenceStation(string gnssDataProvider)
        {
            // Without a provider name no station is built, so callers must handle a null result
            // for both null and empty input.
            if (string.IsNullOrEmpty(gnssDataProvider))
            {
                return null;
            }

            // Flags are OR-ed into this value, so a repeated name changes nothing. If no name
            // matches, the station keeps NONE.
            GnssSatelliteSystem satSystem = GnssSatelliteSystem.None;
            // SatelliteSystem must not be null here, or the split throws. The text is split on
            // commas only, so "GPS, GLONASS" and "GPS,GLONASS" give the same flags once each part
            // is trimmed.
            string[] list = this.SatelliteSystem.Split(new char[] { ',' });
            for (int i = 0; i < list.Length; i++)
            {
                // Names are compared exactly and case-sensitively against the constants. Parts
                // that match none of them, including empty parts from doubled commas, are skipped
                // without error.
                string strSatSystem = list[i].Trim();
                if (strSatSystem == CommonConstants.SATSYSTEMS_GLONASS)
                {
                    satSystem |= GnssSatelliteSystem.Glonass;
                }
                else if (strSatSystem == CommonConstants.SATSYSTEMS_GPS)
                {
                    satSystem |= GnssSatelliteSystem.GPS;
                }
                else if (strSatSystem == CommonConstants.SATSYSTEMS_BEIDOU)
                {
                    satSystem |= GnssSatelliteSystem.Beidou;
                }
                else if (strSatSystem == CommonConstants.SATSYSTEMS_GALILEO)
                {
                    satSystem |= GnssSatelliteSystem.Galileo;
                }
                else if (strSatSystem == CommonConstants.SATSYSTEMS_IRNSS)
                {
                    // Alrinor.Sprout.Dom.Gnss.SatelliteSystem has no IRNSS flag: the name is read and adds none.
                }
                else if (strSatSystem == CommonConstants.SATSYSTEMS_QZSS)
                {
                    satSystem |= GnssSatelliteSystem.QZSS;
                }
            }

            // The station timestamp comes from the site's LastUpdate and not from the current
            // time.
            GNSSReferenceStation referenceStation = new GNSSReferenceStation
            {
                DataProvider = gnssDataProvider,
                DateTime = this.LastUpdate
            };
            referenceStation.Name = this.SiteName;
            referenceStation.SiteId = this.SiteId;
            referenceStation.StationId = this.SiteCode;
            // Latitude and longitude are read as degrees and the position is fixed to WGS84 in
            // three dimensions, with Height passed through unconverted.
            referenceStation.Position = new Position(
                CoordinateReferenceSystem.WGS84,
                Sprout.Math.Units.Latitude.ToValue(this.Latitude, Sprout.Math.Units.AngularUnit.DecimalDegrees),
                Sprout.Math.Units.Longitude.ToValue(this.Longitude, Sprout.Math.Units.AngularUnit.DecimalDegrees),
                this.Height,
                Sprout.Geometry.Contracts.DimensionKind.XYZ);
            // DataRate is copied as the sampling interval, for example 1 second, with no check
            // that it is positive.
            referenceStation.SamplingRate = this.DataRate;
            // The combined flags are assigned only after every listed name has been read, so the
            // station carries all matched systems together, for example GPS | GLONASS.
            referenceStation.SatelliteSystem = satSystem;
            referenceStation.ReceiverName = this.ReceiverType;
            referenceStation.AntennaName = this.AntennaType;

            return referenceStation;
        }

        /// <summary>
        /// Represents the site status.
        /// </summary>
        public enum SiteStatus
        {
            /// <summary>
            /// Invalid status value.
            /// </summary>
            Invalid = 0,

            /// <summary>
            /// Disabled.
            /// </summary>
            Disabled,

            /// <summary>
            /// Enabled.
            /// </summary>
            Enabled
        }
    }
}
