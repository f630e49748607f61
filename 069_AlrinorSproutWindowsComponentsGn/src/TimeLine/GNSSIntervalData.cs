using Alrinor.Sprout.Dom.Gnss;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    /// <summary>
    /// Represents data associated to a specific <see cref="IGNSSInterval"/>
    /// </summary>
    public sealed class GNSSIntervalData
    {
        private readonly List<IGNSSDOP> dops;
        private readonly IGNSSInterval interval;
        private readonly Dictionary<GNSSSatelliteId, GNSSSatelliteData> satelliteData;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSIntervalData"/> class.
        /// </summary>
        public GNSSIntervalData(IGNSSInterval interval)
        {
            // Interval is required because Track reads through it. Rejecting null here means Track
            // cannot fail on a null interval.
            if (interval == null)
                throw new ArgumentNullException("interval");

            this.interval = interval;
            // Each satellite id maps to one data entry, so adding the same id twice with Add
            // throws.
            satelliteData = new Dictionary<GNSSSatelliteId, GNSSSatelliteData>();
            // The collections are created once and exposed directly. Callers fill these same
            // instances, and they are never null.
            dops = new List<IGNSSDOP>();
        }

        /// <summary>
        /// Gets the DOPs.
        /// </summary>
        public List<IGNSSDOP> DOPs { get { return dops; } }

        /// <summary>
        /// Gets the interval owner.
        /// </summary>
        public IGNSSInterval Interval { get { return interval; } }

        /// <summary>
        /// Gets the satellite data.
        /// </summary>
        public Dictionary<GNSSSatelliteId, GNSSSatelliteData> SatelliteData { get { return satelliteData; } }

        /// <summary>
        /// Gets the track.
        /// </summary>
        public IGNSSTrack Track { get { return Interval.Track; } }
    }
}
