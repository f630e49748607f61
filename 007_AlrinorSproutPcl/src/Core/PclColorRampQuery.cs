/*
 * Opaque sequential struct reserving 80 bytes, with no managed-visible members.
 */
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    [StructLayout(LayoutKind.Sequential, Size = 80)]
    internal struct PclColorRampQuery
    {
        private long storage;
    }
}
