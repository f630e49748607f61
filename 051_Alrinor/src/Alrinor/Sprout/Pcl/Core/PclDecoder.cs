/*
 * Declares fixed-size native decoder profile and result types of 320 and 264 bytes, neither with
 * managed fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
  [StructLayout(LayoutKind.Sequential, Size = 320)]
  [NativeCppClass]
  internal unsafe struct PclDecoderProfile
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 264)]
  [NativeCppClass]
  internal unsafe struct PclDecoderResult
  {
  }
}
