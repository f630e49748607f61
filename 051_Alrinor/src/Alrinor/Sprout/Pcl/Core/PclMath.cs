/*
 * Declares fixed-size native math types: 8-byte color and grid ranges, a 128-byte matrix and a
 * 48-byte Mbr, none of them with managed fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal unsafe struct PclColorRange
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal unsafe struct PclGridRange
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 128)]
  [NativeCppClass]
  internal unsafe struct PclMatrix
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 48)]
  [NativeCppClass]
  internal unsafe struct PclMbr
  {
  }
}
