/*
 * Holds the time-stamped records produced by the raw data readers. UAVEvent carries an event's GPS
 * week time, UTC time and validity, and exposes them through ITimeInfo. UAVCameraTrigger pairs a
 * sequence number and index with a trigger status.
 */
using System;


namespace EVRILIX.UAV.RawDataReader
{
    /// <summary>
    /// UAV Event from Airborne unit
    /// </summary>
    public class UAVEvent : ITimeInfo
    {
        public double WeekSecond { get; set; }
        public int WeekNumber { get; set; }
        public string Id { get; set; }
        public DateTime Time { get; set; }
        public int SeqNumber { get; set; }
        public double Seconds { get; set; }
        public double Nanoseconds { get; set; }

        public double GpsTimeMsec { get; set; }

        public double GpsTimeUsec { get; set; }
        public bool IsValid { get; set; } = true;

        public UAVEvent() { }

        #region ITimeInfo Members

        /// <summary>
        /// Wraps Time in a nullable, so the result is never null.
        /// </summary>
        public DateTime? GetTime()
        {
            return Time;
        }

        /// <summary>
        /// Implemented explicitly because the class already has a property named IsValid; it
        /// returns that property, which starts as true.
        /// </summary>
        bool ITimeInfo.IsValid()
        {
            return IsValid;
        }
        #endregion
    }


    public class UAVCameraTrigger
    {
        public int SeqNumber { get; set; }
        public int Index { get; set; }

        public enum TriggerStatus
        {
            /// <summary>
            /// ACK is 0, and the following members count up from 1 to 4.
            /// </summary>
            ACK = 0,
            NACK,
            TIMEOUT,
            BUSY,
            RCV
        }

        public TriggerStatus Status { get; set; }

        public double Seconds { get; set; }

        public double Nanoseconds { get; set; }

    }

}
