using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    /// <summary>
    /// An opaque 144-byte native struct that must match the native size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 144)]
    internal struct PclSliceInfo
    {
        private long storage;
    }
}
