/*
 * Public opaque sequential struct reserving 320 bytes, with no visible members.
 */
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    [StructLayout(LayoutKind.Sequential, Size = 320)]
    public struct PclDecoderProfile
    {
        private long storage;
    }
}
