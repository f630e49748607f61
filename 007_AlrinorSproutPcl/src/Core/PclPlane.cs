using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    /// <summary>
    /// An opaque 32-byte native struct that must match the native size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct PclPlane
    {
        private long storage;
    }
}
