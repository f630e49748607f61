using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    /// <summary>
    /// GNSS observation buffer.
    /// </summary>
    internal partial class GNSSObservationBuffer
    {
        /// <summary>
        /// The data handle.
        /// </summary>
        public System.ValueType dataHandle;
        
        /// <summary>
        /// The data.
        /// </summary>
        public byte[] data;
        
        /// <summary>
        /// The data pointer.
        /// </summary>
        public unsafe byte* dataPtr;
        
        /// <summary>
        /// Size of the  data remaining.
        /// </summary>
        public uint dataRemainingSize;

        /// <summary>
        /// Determines whether the buffer is empty.
        /// </summary>
        /// <returns>
        /// Vrai si vide, faux sinon.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsEmpty()
        {
            // A buffer with no array, a zero-length array or no bytes left to read counts as
            // empty, so any of the three ends reading.
            return (data == null || data.Length == 0 || dataRemainingSize == 0);
        }
    }
}
