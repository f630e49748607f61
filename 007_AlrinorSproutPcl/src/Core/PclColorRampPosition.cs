/*
 * Opaque sequential struct reserving 16 bytes, with no managed-visible members.
 */
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct PclColorRampPosition
    {
        private long storage;
    }
}
