/*
 * Declares 16-byte native blocks and an 8-byte boost.detail shared_count as value types whose only
 * field is private fixed long padding. With no readable members, managed code can only copy them
 * or pass their address.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost
{
  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  internal unsafe struct NativeBlock16B
  {
    #region Fields

    /// <summary>
    /// Two longs give 2 × 8 = 16 bytes, matching StructLayout Size, so resizing one without the
    /// other breaks the native layout.
    /// </summary>
    private fixed long __pad_0[2];

    // Size = 16
    #endregion
  }

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  internal unsafe struct NativeBlock16C
  {
    #region Fields

    private fixed long __pad_0[2];

    // Size = 16
    #endregion
  }

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  internal unsafe struct NativeBlock16D
  {
    #region Fields

    private fixed long __pad_0[2];

    // Size = 16
    #endregion
  }

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  internal unsafe struct NativeBlock16E
  {
    #region Fields

    private fixed long __pad_0[2];

    // Size = 16
    #endregion
  }

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  internal unsafe struct NativeBlock16A
  {
    #region Fields

    private fixed long __pad_0[2];

    // Size = 16
    #endregion
  }
}

namespace boost.detail
{
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal unsafe struct shared_count
  {
    #region Fields

    /// <summary>
    /// A single long fills the 8-byte Size.
    /// </summary>
    private fixed long __pad_0[1];

    // Size = 8
    #endregion
  }
}
