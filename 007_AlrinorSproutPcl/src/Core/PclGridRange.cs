using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    /// <summary>
    /// An opaque 8-byte struct. Size wins over the int field it declares.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct PclGridRange
    {
        private int storage;
    }
}
