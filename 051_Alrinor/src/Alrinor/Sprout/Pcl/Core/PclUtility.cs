/*
 * Declares an 8-byte native handle type and a 24-byte native exception type; neither has managed
 * fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal unsafe struct PclHandle8B
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  internal unsafe struct PclException
  {
  }
}
