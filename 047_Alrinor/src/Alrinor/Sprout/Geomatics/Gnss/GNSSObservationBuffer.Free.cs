using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    internal partial class GNSSObservationBuffer
    {
        /// <summary>
        /// Unpins and drops the data, so the buffer reads as empty.
        /// </summary>
        public unsafe void Free()
        {
            if (dataHandle is GCHandle handle && handle.IsAllocated)
            {
                handle.Free();
            }
            dataHandle = null;
            data = null;
            dataPtr = null;
            dataRemainingSize = 0;
        }
    }
}
