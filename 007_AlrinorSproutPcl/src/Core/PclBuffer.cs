/*
 * Opaque sequential struct reserving 40 bytes, with no managed-visible members.
 */
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct PclBuffer
    {
        private long storage;
    }
}
