using System;

namespace Alrinor.Sprout.Gnss.Core
{
    internal partial class GNSSObservationBuffer
    {
        /// <summary>
        /// Ends the current slice: hands back the bytes written since the last slice and resets
        /// the slice start, so the next epoch opens a new slice.
        /// </summary>
        public byte[] FinalizeBuffer()
        {
            byte[] slice = new byte[dataSize];
            if (data != null)
            {
                Array.Copy(data, slice, dataSize);
            }
            dataSizeTotal += dataSize;
            dataSize = 0;
            countSlices++;
            firstSliceEpochGPSWeek = 0;
            firstSliceEpochGPSMsec = 0;
            return slice;
        }
    }
}
