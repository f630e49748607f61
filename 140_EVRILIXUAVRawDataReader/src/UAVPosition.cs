using System;

namespace EVRILIX.UAV.RawDataReader
{
    /// <summary>
    /// One position record from the raw sensor logs, with its timestamp parts, quality estimates,
    /// covariance and attitude.
    /// </summary>
    public class UAVPosition
    {
        /// <summary>
        /// also known as Easting
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// also known as Northing
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Time is set independently of the Year through Millisecond parts, so the two can disagree
        /// unless the reader fills both.
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// also known as altitude
        /// </summary>
        public double EllipsoidHeight { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }

        /// <summary>
        /// Hour of day with 24Hr clock
        /// </summary>
        public int Hour { get; set; }
        public int Minute { get; set; }
        public int Second { get; set; }
        public int Millisecond { get; set; }

        /// <summary>
        /// Represents one cycle of the data collection. It is persistent from output to output
        /// and should be used to verify that all elements were collected in the same cycle.
        /// </summary>
        public int SeqNumber { get; set; }


        /// <summary>
        /// Seconds and nanoseconds are held as separate doubles rather than as one combined value.
        /// </summary>
        public double RosSeconds { get; set; }
        public double RosNanoseconds { get; set; }

        /// <summary>
        /// Trajectory rates. For DMIS this could be speed at the time.
        /// </summary>
        public int Dynamics { get; set; }

        /// <summary>
        /// Age of position measurement. -1 means LatencyMs value unknown
        /// </summary>
        public int LatencyMs { get; set; }

        /// <summary>
        /// Measures overall solution confidence, 0 to 255.0 is a solution with no confidence
        /// </summary>
        public int ConfidenceIndicator { get; set; }
        public int NumSearchesConducted { get; set; }
        public int DatumId { get; set; }
        public int ExternalAiding { get; set; }

        /// <summary>
        /// Failure flags
        /// </summary>
        public int FailureFlag { get; set; }

        /// <summary>
        /// Quality estimates are in meters and follow the same latitude-or-northing and
        /// longitude-or-easting pairing as the coordinates.
        /// </summary>
        public float QualityLatOrNorthingMeters { get; set; }
        public float QualityLonOrEastingMeters { get; set; }
        public float QualityHeightMeters { get; set; }

        public int Status { get; set; }

        /// <summary>
        /// Indicates the param's source: Inertial Explorer data, not mapped to a rosbag, versus Raptor data, mapped to a rosbag. 
        /// </summary>
        public int Service { get; set; }

        /// <summary>
        /// Six slots, each preset to -777.0 so a record never read from a log still carries a full
        /// array; replacing it with a shorter array breaks code that indexes all six.
        /// </summary>
        public double[] Covariance { get; set; } = new double[ 6 ] { -777.0, -777.0, -777.0, -777.0, -777.0, -777.0 };

        public float MeanError { get; set; }
        public double Roll { get; set; }
        public double Pitch { get; set; }
        public double Heading { get; set; }

    }
}
