/*
 * Opaque sequential struct reserving 4 bytes, with no managed-visible members.
 */
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct PclColor
    {
        private int storage;
    }
}
