using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    /// <summary>
    /// An opaque 24-byte native struct that must match the native size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct PclVector
    {
        private long storage;
    }
}
