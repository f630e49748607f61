/*
 * Declares the managed sink interface for encoder output and the fixed-size native encoder types
 * its methods take by pointer, such as the profile, info, statistics and slice info. The structs
 * have no managed fields, and StructLayout Size alone sets each one's byte size, so they are only
 * held or passed by address.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Pcl.Core
{
  /// <summary>
  /// Handle and Completed take raw pointers, so implementers need an unsafe context; Handle
  /// receives a slice's info together with its buffer.
  /// </summary>
  internal interface IPclEncoderSink
  {
    #region Methods

    void Begin();
    unsafe void Handle(PclSliceInfo* sliceInfo, PclBuffer* slice);
    unsafe void Completed(PclEncoderProfile* profile, PclInfo* info, PclEncoderStat* stat);

    #endregion
  }

  /// <summary>
  /// UnsafeValueType flags this 584-byte type as holding an unmanaged array that may overflow.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 584)]
  [UnsafeValueType]
  [NativeCppClass]
  internal unsafe struct PclEncoderProfile
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal unsafe struct PclEncoderSink
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  internal unsafe struct PclEncoderSinkAdaptor
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  internal unsafe struct PclEncoderStat
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 128)]
  [NativeCppClass]
  internal unsafe struct PclInfo
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  internal unsafe struct PclRange
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 32)]
  [NativeCppClass]
  internal unsafe struct PclOctreeEncoderProfile
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 144)]
  [NativeCppClass]
  [UnsafeValueType]
  internal unsafe struct PclSliceInfo
  {
  }

  [StructLayout(LayoutKind.Sequential, Size = 232)]
  [NativeCppClass]
  internal unsafe struct PclTexturePose
  {
  }
}
