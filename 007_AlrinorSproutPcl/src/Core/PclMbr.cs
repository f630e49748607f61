using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    /// <summary>
    /// An opaque 48-byte native struct that must match the native size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    internal struct PclMbr
    {
        private long storage;
    }
}
