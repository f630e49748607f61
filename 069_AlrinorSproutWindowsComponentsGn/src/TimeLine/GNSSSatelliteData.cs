using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    /// <summary>
    ///     Provides a class that stores the data used by the SatelliteVisibityGraph.
    /// </summary>
    public sealed class GNSSSatelliteData
    {
        /// <summary>
        /// Sentinel pairing a null epoch with strength 0, so it can act as the "no reading"
        /// default; any code reading its Key must allow for null.
        /// </summary>
        public static readonly KeyValuePair<GPSTime, byte> EmptySignalStrengthIndicator = new KeyValuePair<GPSTime, byte>(
            null, (byte)0);

        /// <summary>
        /// The lists are created once and never replaced, so references taken from the properties
        /// stay valid for the life of the instance.
        /// </summary>
        private readonly List<GPSTime> cycleSlips;
        private readonly List<GNSSElevationAzimuth> elevationAzimuth;
        private readonly List<KeyValuePair<GPSTime, byte>> signalStrengthIndicator;

        public GNSSSatelliteData()
        {
            cycleSlips = new List<GPSTime>();
            elevationAzimuth = new List<GNSSElevationAzimuth>();
            signalStrengthIndicator = new List<KeyValuePair<GPSTime, byte>>();
        }

        /// <summary>
        ///     Gets the cycle slips stored with this instance.
        /// </summary>
        /// <value>
        ///     The cycle slips.
        /// </value>
        public List<GPSTime> CycleSlips
        {
            get
            {
                return cycleSlips;
            }
        }

        /// <summary>
        ///     Gets the elevation azimuth stored with this instance.
        /// </summary>
        /// <value>
        ///     The elevation azimuth.
        /// </value>
        public List<GNSSElevationAzimuth> ElevationAzimuth
        {
            get
            {
                return elevationAzimuth;
            }
        }

        /// <summary>
        ///     Gets the signal strength indicator stored with this instance.
        /// </summary>
        /// <value>
        ///     The signal strength indicator.
        /// </value>
        public List<KeyValuePair<GPSTime, byte>> SignalStrengthIndicator
        {
            // Returns the live list rather than a copy, so callers can add, remove or clear
            // entries directly.
            get
            {
                return signalStrengthIndicator;
            }
        }

        /// <summary>
        ///     Adds the signal strength entry to this instance.
        /// </summary>
        /// <param name="epoch">The epoch.</param>
        /// <param name="signalStrength">The signal strength.</param>
        internal void AddSignalStrengthIndicator(GPSTime epoch, byte signalStrength)
        {
            // Appends without checking for an existing entry at the same epoch, so duplicate
            // epochs are kept in arrival order.
            SignalStrengthIndicator.Add(new KeyValuePair<GPSTime, byte>(epoch, signalStrength));
        }
    }
}
