/*
 * Opaque sequential struct reserving 584 bytes, with no managed-visible members.
 */
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    [StructLayout(LayoutKind.Sequential, Size = 584)]
    internal struct PclEncoderProfile
    {
        private long storage;
    }
}
