/*
 * Holds fixed time spans and an observation buffer that tracks its byte storage, unmanaged
 * pointers, sizes and the range of epochs it covers. Epochs are stored as a GPS week plus
 * milliseconds of week. UpdateEpoch records the buffer's first epoch once, moves the last epoch on
 * every call, starts a new slice whenever the slice start is zero, and counts epochs.
 * FinalizeBuffer with epoch arguments turns the slice start and the last epoch back into GPSTime
 * values, then calls the parameterless FinalizeBuffer. A private helper maps PPI_SATELLITE_SYSTEM
 * values to SatelliteSystem.
 */
namespace Alrinor.Sprout.Gnss.Core
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Geomatics.Gnss;
    using Alrinor.Sprout.Math.Units;
    using System;

    /// <summary>
    /// Fixed time spans from 30 minutes to 30 days, shared as read-only values.
    /// </summary>
    internal static class Constants
    {
        public static readonly TimeSpan EpsEphGPS = TimeSpan.FromHours(3.0);
        public static readonly TimeSpan EpsEphGLO = TimeSpan.FromHours(0.5);
        public static readonly TimeSpan EpsEphGAL = TimeSpan.FromHours(3.0);
        public static readonly TimeSpan EpsEphBDS = TimeSpan.FromHours(2.0);
        public static readonly TimeSpan EpsEphQZSS = TimeSpan.FromHours(2.0);
        public static readonly TimeSpan EpsEphPrecise = TimeSpan.FromDays(1.0);
        public static readonly TimeSpan EpsEphAlmanac = TimeSpan.FromDays(30.0);
        public static readonly TimeSpan EpsIonoUtc = TimeSpan.FromDays(7.0);
        public static readonly TimeSpan EpsGlobalRegional = TimeSpan.FromHours(2.0);
        public static readonly TimeSpan EpsMergeInterval = TimeSpan.FromMinutes(30.0);
    }

    internal partial class GNSSObservationBuffer
    {
        public const int HeaderSize = 5;

        public ValueType dataHandle = null;
        public byte[]    data = null;
        public byte[]    compressed = null;
        public unsafe byte* dataPtrBase;
        public unsafe byte* dataPtr;
        public UInt32    dataSize = 0;
        public UInt32    dataRemainingSize = 0;
        public UInt32    dataSizeTotal = 0;
        public UInt32    countSlices = 0;
        public UInt32    firstEpochGPSWeek = 0;
        public UInt32    firstEpochGPSMsec = 0;
        public UInt32    lastEpochGPSWeek = 0;
        public UInt32    lastEpochGPSMsec = 0;
        public UInt32    firstSliceEpochGPSWeek = 0;
        public UInt32    firstSliceEpochGPSMsec = 0;
        public UInt32    epochCount = 0;
        public SatelliteSystem system;
        public unsafe SatelliteIdRecord* satIds;

        public unsafe GNSSObservationBuffer()
        {
            satIds = null;
        }

        /// <summary>
        /// Returns true only when a data array exists, is non-empty and dataSize is above zero; a
        /// null or zero-length array counts as clean whatever dataSize holds.
        /// </summary>
        public bool IsDirty()
        {
            return (data != null) && (data.Length > 0) && (dataSize > 0);
        }

        /// <summary>
        /// Reports the range from the current slice start, not the buffer's first epoch, to the
        /// last epoch, turning milliseconds of week into seconds: 86400500 ms becomes 86400.5 s.
        /// Both ref arguments are overwritten before the parameterless FinalizeBuffer runs.
        /// </summary>
        public byte[] FinalizeBuffer(ref GPSTime firstEpoch, ref GPSTime lastEpoch)
        {
            firstEpoch = new GPSTime((Int32)firstSliceEpochGPSWeek, (double)firstSliceEpochGPSMsec / 1000.0);
            lastEpoch = new GPSTime((Int32)lastEpochGPSWeek, (double)lastEpochGPSMsec / 1000.0);
            return FinalizeBuffer();
        }

        public void UpdateEpoch(UInt32 gpsWeek, UInt32 timeOfWeekMSec)
        {
            // A week of zero means no epoch has been recorded yet, so this call sets the buffer
            // start, the slice start and the last epoch to the same time.
            if (firstEpochGPSWeek == 0)
            {
                lastEpochGPSWeek = gpsWeek;
                firstSliceEpochGPSWeek = gpsWeek;

                firstEpochGPSWeek = gpsWeek;
                lastEpochGPSMsec = timeOfWeekMSec;
                firstSliceEpochGPSMsec = timeOfWeekMSec;

                firstEpochGPSMsec = timeOfWeekMSec;
            }
            else
            {
                lastEpochGPSWeek = gpsWeek;
                lastEpochGPSMsec = timeOfWeekMSec;

                // The slice start can be zero while epochs already exist; the next epoch then
                // becomes the new slice start, and the buffer's first epoch is left unchanged.
                if (firstSliceEpochGPSWeek == 0)
                {
                    firstSliceEpochGPSWeek = gpsWeek;
                    firstSliceEpochGPSMsec = timeOfWeekMSec;
                }
            }

            epochCount += 1;
        }

        public void UpdateEpoch(GPSTime epoch)
        {
            // Seconds of week are rounded to whole milliseconds, so 345600.0004 s is stored as
            // 345600000.
            UpdateEpoch((UInt32)epoch.GPSWeek, (UInt32)Math.Round(epoch.TimeOfWeek * 1000.0));
        }

        /// <summary>
        /// Any system value not listed here maps to Undefined.
        /// </summary>
        private SatelliteSystem ToSatelliteSystem(PPI_SATELLITE_SYSTEM satsys)
        {
            switch (satsys)
            {
                case PPI_SATELLITE_SYSTEM.GNSS_GPS: return SatelliteSystem.GPS;
                case PPI_SATELLITE_SYSTEM.GNSS_GLO: return SatelliteSystem.GLONASS;
                case PPI_SATELLITE_SYSTEM.GNSS_GAL: return SatelliteSystem.Galileo;
                case PPI_SATELLITE_SYSTEM.GNSS_BDS: return SatelliteSystem.BeiDou;
                case PPI_SATELLITE_SYSTEM.GNSS_QZS: return SatelliteSystem.QZSS;
                case PPI_SATELLITE_SYSTEM.GNSS_IRN: return SatelliteSystem.IRNSS;
                default: return SatelliteSystem.Undefined;
            }
        }
    }
}
