/*
 * Declares fixed-size value types for E57 cloud writing and encoding, marked NativeCppClass. None
 * declares fields, so only StructLayout Size sets its byte size for copying or pointer use.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Data.E57.Native
{
  [StructLayout(LayoutKind.Sequential, Size = 112)]
  [NativeCppClass]
  internal unsafe struct E57CloudWriter
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 112)]
  [NativeCppClass]
  internal unsafe struct E57CloudWriterBase
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 144)]
  [NativeCppClass]
  internal unsafe struct E57OrganizedCloudWriter
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 168)]
  [NativeCppClass]
  internal unsafe struct E57EncoderSource
  {
  }
}
