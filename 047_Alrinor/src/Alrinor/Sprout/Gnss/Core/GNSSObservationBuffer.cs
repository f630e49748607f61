using System.Runtime.InteropServices;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Gnss.Core
{
    /// <summary>
    /// GNSS observation buffer.
    /// </summary>
    unsafe internal partial class GNSSObservationBuffer
    {
        /// <summary>
        /// Fixed header length in bytes that precedes the slice data.
        /// </summary>
        public const int HeaderSize = 5;
        
        /// <summary>
        /// The data handle.
        /// </summary>
        public System.ValueType dataHandle;
        
        /// <summary>
        /// The data.
        /// </summary>
        public byte[] data;

        /// <summary>
        /// The compression data.
        /// </summary>
        public byte[] compressed;
        
        /// <summary>
        /// The handle for reading data.
        /// </summary>
        public unsafe byte* dataPtrBase;
        
        /// <summary>
        /// The data pointer.
        /// </summary>
        public unsafe byte* dataPtr;
        
        /// <summary>
        /// The actual size of data.
        /// </summary>
        public uint dataSize;
        
        /// <summary>
        /// Size of the  data remaining.
        /// </summary>
        public uint dataRemainingSize;
        
        /// <summary>
        /// Size of the  total data.
        /// </summary>
        public uint dataSizeTotal;
        
        /// <summary>
        /// Number of the slices in buffer.
        /// </summary>
        public uint countSlices;

        /// <summary>
        /// The gps week for the first epoch of the buffer.
        /// </summary>
        public uint firstEpochGPSWeek;
        
        /// <summary>
        /// The gps time of week for the first epoch of the buffer.
        /// </summary>
        public uint firstEpochGPSMsec;
        
        /// <summary>
        /// The gps week for the last epoch of the buffer.
        /// </summary>
        public uint lastEpochGPSWeek;
        
        /// <summary>
        /// The gps time of week for the last epoch of the buffer.
        /// </summary>
        public uint lastEpochGPSMsec;
        
        /// <summary>
        /// The gps week for the first epoch of the current slice.
        /// </summary>
        public uint firstSliceEpochGPSWeek;
        
        /// <summary>
        /// The gps time of week for the first epoch of the current slice.
        /// </summary>
        public uint firstSliceEpochGPSMsec;
        
        /// <summary>
        /// The epoch count.
        /// </summary>
        public uint epochCount;
        
        /// <summary>
        /// The satellite system.
        /// </summary>
        public SatelliteSystem system;
        
        /// <summary>
        /// The satellite ids.
        /// </summary>
        public unsafe std.NativeBlock16Bytes89* satIds;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.Object"/> class.
        /// </summary>
        public unsafe GNSSObservationBuffer()
        {
            // No satellite ids are allocated until native code assigns the block.
            this.satIds = null;
        }

        /// <summary>
        /// Returns whether the buffer contains observations that have not been flushed.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if dirty; otherwise <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsDirty()
        {
            // Dirty means some data has been written but not flushed: the array exists and
            // dataSize is nonzero.
            return (data != null && data.Length > 0 && dataSize > 0);
        }


        /// <summary>
        /// Finalizes the buffer.
        /// </summary>
        /// <param name="firstEpoch">The first epoch.</param>
        /// <param name="lastEpoch">The last epoch.</param>
        /// <returns>updated buffer</returns>
        public byte[] FinalizeBuffer(ref GPSTime firstEpoch, ref GPSTime lastEpoch)
        {
            // Times of week are kept in whole milliseconds and converted back to seconds;
            // 345600500 ms becomes 345600.5 s. The first epoch returned is the current slice's
            // start, not the buffer's.
            firstEpoch = new GPSTime((int)firstSliceEpochGPSWeek, (double)((double)firstSliceEpochGPSMsec / 1000d));
            lastEpoch  = new GPSTime((int)lastEpochGPSWeek, (double)((double)lastEpochGPSMsec / 1000d));

            return FinalizeBuffer();
        }

        /// <summary>
        /// Updates the epoch.
        /// </summary>
        /// <param name="gpsWeek">The gps week.</param>
        /// <param name="timeOfWeekMSec">The time of week in sec.</param>
        public void UpdateEpoch(uint gpsWeek, uint timeOfWeekMSec)
        {
            // A zero first week marks an untouched buffer, so the first call seeds the buffer
            // start, the slice start and the last epoch together. Week 0 itself therefore cannot
            // be told apart from "unset".
            if (this.firstEpochGPSWeek == 0)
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

                // A zero slice week means the slice was reset, so the next epoch starts the new
                // slice while the buffer's first epoch stays the same.
                if (firstSliceEpochGPSWeek == 0)
                {
                    firstSliceEpochGPSWeek = gpsWeek;
                    firstSliceEpochGPSMsec = timeOfWeekMSec;
                }
            }
            // Counts every call, including repeated epochs; there is no duplicate check.
            this.epochCount++;
        }

        /// <summary>
        /// Updates the epoch.
        /// </summary>
        /// <param name="epoch">The epoch.</param>
        public void UpdateEpoch(GPSTime epoch)
        {
            // Rounds seconds to the nearest millisecond; 12.3456 s gives 12346 ms. A negative week
            // or time would wrap on the uint cast.
            UpdateEpoch((uint)epoch.GPSWeek, (uint)System.Math.Round(epoch.TimeOfWeek * 1000));
        }

        private SatelliteSystem ToSatelliteSystem(PPI_SATELLITE_SYSTEM satsys)
        {
            switch (satsys)
            {
                case PPI_SATELLITE_SYSTEM.PPI_SATSYS_GPS:
                    return SatelliteSystem.GPS;
                case PPI_SATELLITE_SYSTEM.PPI_SATSYS_GLONASS:
                    return SatelliteSystem.Glonass;
                case PPI_SATELLITE_SYSTEM.PPI_SATSYS_GALILEO:
                    return SatelliteSystem.Galileo;
                case PPI_SATELLITE_SYSTEM.PPI_SATSYS_QZSS:
                    return SatelliteSystem.QZSS;
                case PPI_SATELLITE_SYSTEM.PPI_SATSYS_COMPASS:
                    return SatelliteSystem.Beidou;
                case PPI_SATELLITE_SYSTEM.PPI_SATSYS_IRNSS:
                    return SatelliteSystem.IRNSS;
            }
            // Systems with no mapping, SBAS among them, become None rather than throwing.
            return SatelliteSystem.None;
        }
    }
}
