using System;
using System.Collections.Generic;


namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    /// <summary>
    /// Represents time information Alrinor.Sprout.Windows.Components.Gnss.TimeLine.SatelliteTime
    /// </summary>
    sealed class SatelliteTime
    {
        #region Fields
        /// <summary>
        /// Holds the epochs of cycle slips, in the order callers add them; this class never sorts
        /// them or removes duplicates.
        /// </summary>
        private readonly List<DateTime> cycleSlips;

        /// <summary>
        /// tuple of epoch, elevation
        /// </summary>
        private readonly List<Tuple<DateTime, double>> elevations;
        private DateTime endTime;
        private DateTime startTime;
        #endregion Fields

        #region Ctor

        /// <summary>
        /// The default constructor for Alrinor.Sprout.Windows.Components.Gnss.TimeLine.SatelliteTime
        /// </summary>
        public SatelliteTime()
        {
            // Both lists are created here so that CycleSlips and Elevations are never null, even
            // when the times are left at their default values.
            this.cycleSlips = new List<DateTime>();
            this.elevations = new List<Tuple<DateTime, double>>();
        }

        /// <summary>
        /// Overloaded constructor for Alrinor.Sprout.Windows.Components.Gnss.TimeLine.SatelliteTime
        /// </summary>
        /// <param name="startTime">The interval start time</param>
        /// <param name="endTime">The interval end time</param>
        public SatelliteTime(System.DateTime startTime, System.DateTime endTime)
        {
            this.cycleSlips = new List<DateTime>();
            this.elevations = new List<Tuple<DateTime, double>>();
            // Start and end are stored as given. Nothing checks that start comes before end, so a
            // reversed interval is kept unchanged.
            this.StartTime = startTime;
            this.EndTime = endTime;
        }

        #endregion Ctor

        #region Properties
        /// <summary>
        /// Gets the cycleSlips.
        /// </summary>
        public List<DateTime> CycleSlips
        {
            // This returns the live list and not a copy, so callers add cycle slips straight into
            // this instance.
            get { return cycleSlips; }
        }

        /// <summary>
        /// Gets the elevations.
        /// </summary>
        public List<Tuple<DateTime, double>> Elevations
        {
            // This is also the live list. Each entry pairs an epoch with an elevation, and nothing
            // here sorts or filters the entries.
            get { return elevations; }
        }

        /// <summary>
        /// Gets and sets the endTime.
        /// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// Gets and sets the startTime.
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        #endregion Properties
    } // END class SatelliteTime
}
