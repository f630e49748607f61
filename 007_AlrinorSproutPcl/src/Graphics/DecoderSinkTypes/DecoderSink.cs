using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Graphics.DecoderSinkTypes
{
    /// <summary>
    /// An opaque 104-byte native struct. The field exists only to give the struct alignment and
    /// storage.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 104)]
    internal struct DecoderSink
    {
        private long storage;

        /// <summary>
        /// A 16-byte native vertex record. Its size must match the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        internal struct vertex_t
        {
            private int storage;
        }
    }
}
