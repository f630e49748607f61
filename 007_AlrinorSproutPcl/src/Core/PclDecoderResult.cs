/*
 * Opaque sequential struct reserving 264 bytes, with no managed-visible members.
 */
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
    [StructLayout(LayoutKind.Sequential, Size = 264)]
    internal struct PclDecoderResult
    {
        private long storage;
    }
}
