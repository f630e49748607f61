using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    /// <summary>
    /// An opaque 128-byte native struct that must match the native size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 128)]
    internal struct PclMatrix
    {
        private long storage;
    }
}
