/*
 * Declares a 40-byte native buffer type with no managed fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
  [StructLayout(LayoutKind.Sequential, Size = 40)]
  [NativeCppClass]
  internal unsafe struct PclBuffer
  {
  }
}
