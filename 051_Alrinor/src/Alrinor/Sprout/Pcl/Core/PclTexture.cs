/*
 * Declares a 272-byte native texture type, flagged UnsafeValueType as holding an unmanaged array.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
  [StructLayout(LayoutKind.Sequential, Size = 272)]
  [UnsafeValueType]
  [NativeCppClass]
  internal unsafe struct PclTexture
  {
  }
}
