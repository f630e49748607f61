/*
 * Declares native boost exception and bad_weak_ptr layouts of 40 and 24 bytes, each filled by
 * private fixed long padding: 5 × 8 = 40 and 3 × 8 = 24.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost
{
  [StructLayout(LayoutKind.Sequential, Size = 40)]
  [NativeCppClass]
  internal unsafe struct exception
  {
    #region Fields

    private fixed long __pad_0[5];

    // Size = 40
    #endregion
  }

  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  internal unsafe struct bad_weak_ptr
  {
    #region Fields

    private fixed long __pad_0[3];

    // Size = 24
    #endregion
  }
}
