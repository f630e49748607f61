/*
 * Declares an 8-byte native handle type with no managed fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal unsafe struct PclHandle8A
  {
  }
}
