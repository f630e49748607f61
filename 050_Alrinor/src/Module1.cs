/*
 * Converts between managed code and raw native memory laid out as fixed-size blocks. Most methods
 * either read or write the first 64-bit word of a block pointer, allocate an element array, or
 * pass a block to a Module1 release or lookup routine. The array allocators all follow one
 * pattern: check the count against byte-size overflow, then send large byte sizes to cnh, small
 * non-zero ones to @new, and zero to null. The slot methods pass a stored value to fee and reset
 * it, while the assign methods store a pointer and pass it to fed. Managed helpers turn native
 * fields into GPS times, frequency band flags, checked strings, DBX export entries and cumulative
 * station distances, and GCHandle helpers keep a Converters.R object reachable from a native slot.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Math.Units;

internal partial class Module1
{
	/// <summary>
	/// Zeroes the block's first byte, and writes it only when that byte is currently non-zero.
	/// </summary>
	internal unsafe static void ClearFlagByte(Converters.CU* self)
	{
		bool flag = *(sbyte*)self != 0;
		if (flag)
		{
			*(sbyte*)self = 0;
		}
	}

	/// <summary>
	/// Passes the block pointer itself to cmr without inspecting its contents.
	/// </summary>
	internal unsafe static void ReleaseBuffer(NativeLayouts.bm* self)
	{
		Module1.cmr(self);
	}

	/// <summary>
	/// Treats the block's first 8 bytes as a stored 64-bit value. A non-zero value is passed to
	/// fee, and the slot is set to zero in both cases, so a second call finds zero and does not
	/// call fee again.
	/// </summary>
	internal unsafe static void FreeBlockAndReset(GMP.bo* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	/// <summary>
	/// The body is empty, so calling it has no effect on the block.
	/// </summary>
	internal unsafe static void NoOpCo(NativeLayouts.co* self)
	{
	}

	/// <summary>
	/// The body is empty, so calling it has no effect on the block.
	/// </summary>
	internal unsafe static void NoOpCq(NativeLayouts.cq* self)
	{
	}

	/// <summary>
	/// Passes a non-zero first word to cmr. Unlike FreeBlockAndReset, it leaves that word in the
	/// slot afterwards.
	/// </summary>
	internal unsafe static void FreeStorage(NativeLayouts.ct* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.cmr(num);
		}
	}

	/// <summary>
	/// The body is empty and has no effect.
	/// </summary>
	internal unsafe static void NoOpCrBxty(NativeLayouts.cr._Bxty* self)
	{
	}

	/// <summary>
	/// The body is empty and has no effect.
	/// </summary>
	internal unsafe static void NoOpCsBxty(NativeLayouts.cs._Bxty* self)
	{
	}

	/// <summary>
	/// Allocates storage for _Count elements of 16 bytes each. The self argument is not used.
	/// </summary>
	internal unsafe static Converters.cl* AllocateArrayOf16(NativeLayouts.cu* self, ulong _Count)
	{
		// 1152921504606846975 is 2^60 - 1, the largest count whose product with 16 still fits in
		// 64 bits. Larger counts are passed to cnp before the multiplication.
		bool flag = _Count > 1152921504606846975UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 16UL;
		// Byte sizes of 4096 or more go to cnh, smaller non-zero sizes go to @new, and a zero
		// count returns null. For example, 300 elements make 4800 bytes and take the cnh path,
		// while 10 elements make 160 bytes and take @new.
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (Converters.cl*)result;
	}

	/// <summary>
	/// Returns the constant 2^63 - 1 whatever self points to.
	/// </summary>
	internal unsafe static ulong MaxSizeBr(NativeLayouts.br* self)
	{
		return 9223372036854775807UL;
	}

	/// <summary>
	/// Returns the constant 2^63 - 2 whatever self points to.
	/// </summary>
	internal unsafe static ulong MaxSizeBs(NativeLayouts.bs* self)
	{
		return 9223372036854775806UL;
	}

	/// <summary>
	/// Allocates _Count UTF-16 chars at 2 bytes each. The guard 2^63 - 1 keeps _Count * 2 within 64
	/// bits.
	/// </summary>
	internal unsafe static char* AllocateCharArray(Converters.cv* self, ulong _Count)
	{
		bool flag = _Count > 9223372036854775807UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 2UL;
		// Exactly 2048 chars make 4096 bytes and take the cnh path, while 2047 chars make 4094
		// bytes and go to @new.
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (char*)result;
	}

	/// <summary>
	/// Passes the block's first word to gde and leaves the slot unchanged.
	/// </summary>
	internal unsafe static void FreeGcHandleValue(Converters.HV* self)
	{
		Module1.gde(*(long*)self);
	}

	/// <summary>
	/// Rebuilds a GCHandle from the block's first word and returns its target cast to Converters.R.
	/// If the word is zero, as it is after FreeHandle, the IntPtr-to-GCHandle conversion throws
	/// InvalidOperationException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Converters.R GetHandleTarget(ee* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gchandle = (GCHandle)intPtr;
		return (Converters.R)gchandle.Target;
	}

	/// <summary>
	/// Allocates a Normal GCHandle with a null target and stores its IntPtr in the block's first
	/// word. It returns the same block pointer so the call can be chained. SetHandleTarget fills in
	/// the target later, and FreeHandle must eventually release the handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ee* AllocHandle(ee* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// Frees the handle and then zeroes the slot. A later Get, Set or Read on the same block then
	/// fails at the handle conversion instead of using a freed handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeHandle(ee* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Replaces only the handle's target. The handle value in the slot stays the same, so earlier
	/// readers of the slot see the new target.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ee* SetHandleTarget(ee* self, Converters.R t)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Target = t;
		return self;
	}

	/// <summary>
	/// Follows the same steps as GetHandleTarget, including the exception when the slot is zero.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Converters.R ReadHandleTarget(ee* self)
	{
		IntPtr intPtr = new IntPtr(*(long*)self);
		GCHandle gchandle = (GCHandle)intPtr;
		return (Converters.R)gchandle.Target;
	}

	/// <summary>
	/// Passes a non-zero first word to eao and does not reset the slot.
	/// </summary>
	internal unsafe static void FreeBlockCz(Converters.Cz* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.eao(num);
		}
	}

	/// <summary>
	/// Passes the block pointer itself to cpc. FreeStorageFt, below, instead passes the value
	/// stored inside its block.
	/// </summary>
	internal unsafe static void ReleaseFn(NativeLayouts.NativeBlock24M* self)
	{
		Module1.cpc(self);
	}

	/// <summary>
	/// Passes a non-zero first word to cpc and leaves it in the slot.
	/// </summary>
	internal unsafe static void FreeStorageFt(NativeLayouts.ft* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.cpc(num);
		}
	}

	/// <summary>
	/// Writes _Pnode into the first word of self and returns self. _Plist is accepted but not
	/// stored.
	/// </summary>
	internal unsafe static NativeLayouts.NativeRecord74* InitNodeIterator(NativeLayouts.NativeRecord74* self, NativeLayouts.OpaqueBlock32* _Pnode, NativeLayouts.NativeRecord82* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// The body is empty, so the range between _First and _Last is not touched.
	/// </summary>
	internal unsafe static void NoOpRangeFn(NativeLayouts.NativeBlock24M* self, Converters.ie* _First, Converters.ie* _Last)
	{
	}

	/// <summary>
	/// Allocates 6-byte elements. 3074457345618258602 is the floor of (2^64 - 1) / 6, the largest
	/// count whose byte size fits in 64 bits.
	/// </summary>
	internal unsafe static Converters.ie* AllocateArrayOf6(NativeLayouts.fy* self, ulong _Count)
	{
		bool flag = _Count > 3074457345618258602UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 6UL;
		// 682 elements make 4092 bytes and go to @new, while 683 elements make 4098 bytes and go
		// to cnh.
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (Converters.ie*)result;
	}

	/// <summary>
	/// Allocates 32-byte elements. The guard 576460752303423487 is 2^59 - 1, and 128 elements reach
	/// exactly 4096 bytes and the cnh path.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock32* AllocateArrayOf32(NativeLayouts.fv* self, ulong _Count)
	{
		bool flag = _Count > 576460752303423487UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 32UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock32*)result;
	}

	/// <summary>
	/// The body is empty and has no effect.
	/// </summary>
	internal unsafe static void NoOpGv(NativeLayouts.NativeRecord123* self)
	{
	}

	/// <summary>
	/// Converts a week number and a millisecond count into a GPSTime. Whole weeks in the
	/// milliseconds are moved into the week number, and the remainder becomes seconds.
	/// </summary>
	internal static GPSTime ToGpsTime(ushort wGPSweek, uint dwGPSmsecs)
	{
		// 604800000 is 7 × 86400 × 1000, the number of milliseconds in one week. For example, week
		// 2000 with 605000000 ms gives num = 1, so the result is week 2001 at (605000000 -
		// 604800000) / 1000 = 200.0 seconds.
		uint num = dwGPSmsecs / 604800000U;
		wGPSweek = (ushort)((uint)wGPSweek + (uint)((ushort)num));
		GPSTime result;
		// A week of zero after the carry produces null instead of a GPSTime.
		if (wGPSweek > 0)
		{
			result = new GPSTime((int)wGPSweek, (dwGPSmsecs - num * 604800000U) / 1000.0);
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Maps the bits of a 16-bit frequency mask onto FrequencyBand flag values. Input bits 0 and 1
	/// keep their values, and input bits 2 to 5 move to 16, 32, 64 and 128.
	/// </summary>
	internal static FrequencyBand ToFrequencyBand(ushort frequency)
	{
		int num = 0;
		// Only the exact value 128 is special-cased, and it returns the zero FrequencyBand. A
		// value such as 129 skips this branch.
		bool flag = frequency == 128;
		FrequencyBand result;
		if (flag)
		{
			result = default(FrequencyBand);
		}
		else
		{
			// For example, frequency 5 (bits 1 and 4) gives 1 | 16 = 17, and frequency 40 (bits 8
			// and 32) gives 32 | 128 = 160.
			num = ((((frequency & 1) == 0) ? 0 : 1) | num);
			bool flag2 = (frequency & 2) != 0;
			if (flag2)
			{
				num |= 2;
			}
			bool flag3 = (frequency & 4) != 0;
			if (flag3)
			{
				num |= 16;
			}
			bool flag4 = (frequency & 8) != 0;
			if (flag4)
			{
				num |= 32;
			}
			bool flag5 = (frequency & 16) != 0;
			if (flag5)
			{
				num |= 64;
			}
			bool flag6 = (frequency & 32) != 0;
			if (flag6)
			{
				num |= 128;
			}
			// Input bits at 64 and 256 and above have no branch, so they are dropped. For example,
			// 129 maps to 1.
			result = (FrequencyBand)num;
		}
		return result;
	}

	/// <summary>
	/// Reinterprets the same address as a Converters.i7 pointer. No memory is copied.
	/// </summary>
	internal unsafe static Converters.i7* CastToI7(NativeLayouts.NativeBlock24Q* self)
	{
		return (Converters.i7*)self;
	}

	/// <summary>
	/// Reinterprets the same address as a Converters.il pointer. No memory is copied.
	/// </summary>
	internal unsafe static Converters.il* CastToIl(NativeLayouts.NativeBlock24P* self)
	{
		return (Converters.il*)self;
	}

	internal unsafe static Converters.Sm* AllocateArrayOf33(Converters.i7* self, ulong _Count)
	{
		bool flag = _Count > 558992244657865200UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 33UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (Converters.Sm*)result;
	}

	/// <summary>
	/// The body is empty, so the range is not touched.
	/// </summary>
	internal unsafe static void NoOpRangeGw(NativeLayouts.NativeBlock24P* self, Converters.i5* _First, Converters.i5* _Last)
	{
	}

	internal unsafe static Converters.i5* AllocateArrayOf38(Converters.il* self, ulong _Count)
	{
		bool flag = _Count > 485440633518672410UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 38UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (Converters.i5*)result;
	}

	/// <summary>
	/// Reads a null-terminated UTF-16 string from native memory and returns it only if it forms
	/// valid Unicode.
	/// </summary>
	internal unsafe static string ReadUtf16String(Converters.kd* str)
	{
		// A first UTF-16 unit of zero means the native string is empty, and it is returned as null
		// rather than as an empty string.
		bool flag = (short)(*(ushort*)str) != 0;
		if (flag)
		{
			try
			{
				string text = new string((char*)str);
				// The second constructor argument makes GetByteCount throw on an unpaired
				// surrogate. The returned count is discarded and only serves as a check. Any
				// exception in the try block falls into the empty catch, and the method returns
				// null.
				new UTF8Encoding(false, true).GetByteCount(text);
				return text;
			}
			catch
			{
			}
		}
		return null;
	}

	/// <summary>
	/// Performs the same read and validation as ReadUtf16String for a Converters.tc buffer. An
	/// empty or invalid string returns null.
	/// </summary>
	internal unsafe static string ReadUtf16StringTc(Converters.tc* str)
	{
		bool flag = (short)(*(ushort*)str) != 0;
		if (flag)
		{
			try
			{
				string text = new string((char*)str);
				new UTF8Encoding(false, true).GetByteCount(text);
				return text;
			}
			catch
			{
			}
		}
		return null;
	}

	/// <summary>
	/// Performs the same read and validation as ReadUtf16String for a Converters.kf buffer.
	/// </summary>
	internal unsafe static string ReadUtf16StringKf(Converters.kf* str)
	{
		bool flag = (short)(*(ushort*)str) != 0;
		if (flag)
		{
			try
			{
				string text = new string((char*)str);
				new UTF8Encoding(false, true).GetByteCount(text);
				return text;
			}
			catch
			{
			}
		}
		return null;
	}

	/// <summary>
	/// Performs the same read and validation as ReadUtf16String for a Converters.jr buffer.
	/// </summary>
	internal unsafe static string ReadUtf16StringJr(Converters.jr* str)
	{
		bool flag = (short)(*(ushort*)str) != 0;
		if (flag)
		{
			try
			{
				string text = new string((char*)str);
				new UTF8Encoding(false, true).GetByteCount(text);
				return text;
			}
			catch
			{
			}
		}
		return null;
	}

	/// <summary>
	/// The body is empty and has no effect.
	/// </summary>
	internal unsafe static void NoOpKg(NativeLayouts.NativeRecord125* self)
	{
	}

	/// <summary>
	/// Passes a non-zero first word to cqv and leaves the slot unchanged.
	/// </summary>
	internal unsafe static void FreeKj(NativeLayouts.kj* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.cqv(num);
		}
	}

	/// <summary>
	/// Performs the same read and validation as ReadUtf16String for a Converters.kk buffer.
	/// </summary>
	internal unsafe static string ReadUtf16StringKk(Converters.kk* str)
	{
		bool flag = (short)(*(ushort*)str) != 0;
		if (flag)
		{
			try
			{
				string text = new string((char*)str);
				new UTF8Encoding(false, true).GetByteCount(text);
				return text;
			}
			catch
			{
			}
		}
		return null;
	}

	/// <summary>
	/// Performs the same read and validation as ReadUtf16String for a Converters.jv buffer.
	/// </summary>
	internal unsafe static string ReadUtf16StringJv(Converters.jv* str)
	{
		bool flag = (short)(*(ushort*)str) != 0;
		if (flag)
		{
			try
			{
				string text = new string((char*)str);
				new UTF8Encoding(false, true).GetByteCount(text);
				return text;
			}
			catch
			{
			}
		}
		return null;
	}

	/// <summary>
	/// Performs the same read and validation as ReadUtf16String for a Converters.kl buffer.
	/// </summary>
	internal unsafe static string ReadUtf16StringKl(Converters.kl* str)
	{
		bool flag = (short)(*(ushort*)str) != 0;
		if (flag)
		{
			try
			{
				string text = new string((char*)str);
				new UTF8Encoding(false, true).GetByteCount(text);
				return text;
			}
			catch
			{
			}
		}
		return null;
	}

	/// <summary>
	/// Performs the same read and validation as ReadUtf16String for a Converters.jz buffer.
	/// </summary>
	internal unsafe static string ReadUtf16StringJz(Converters.jz* str)
	{
		bool flag = (short)(*(ushort*)str) != 0;
		if (flag)
		{
			try
			{
				string text = new string((char*)str);
				new UTF8Encoding(false, true).GetByteCount(text);
				return text;
			}
			catch
			{
			}
		}
		return null;
	}

	/// <summary>
	/// Reinterprets the record as a NativeLayouts.gx and passes it to cso. DisposeKo sends a
	/// different record layout to the same routine.
	/// </summary>
	internal unsafe static void DisposeKn(NativeLayouts.NativeRecord16* self)
	{
		Module1.cso((NativeLayouts.gx*)self);
	}

	/// <summary>
	/// Reinterprets the record as a NativeLayouts.gx and passes it to cso, just as DisposeKn does.
	/// </summary>
	internal unsafe static void DisposeKo(NativeLayouts.NativeRecord45* self)
	{
		Module1.cso((NativeLayouts.gx*)self);
	}

	/// <summary>
	/// Passes the block to ctg unchanged.
	/// </summary>
	internal unsafe static void DisposeFq(NativeLayouts.NativeBlock24V* self)
	{
		Module1.ctg(self);
	}

	/// <summary>
	/// Performs the same read and validation as ReadUtf16String for a Converters.ki buffer.
	/// </summary>
	internal unsafe static string ReadUtf16StringKi(Converters.ki* str)
	{
		bool flag = (short)(*(ushort*)str) != 0;
		if (flag)
		{
			try
			{
				string text = new string((char*)str);
				new UTF8Encoding(false, true).GetByteCount(text);
				return text;
			}
			catch
			{
			}
		}
		return null;
	}

	/// <summary>
	/// Performs the same read and validation as ReadUtf16String for a Converters.k6 buffer.
	/// </summary>
	internal unsafe static string ReadUtf16StringK6(Converters.k6* str)
	{
		bool flag = (short)(*(ushort*)str) != 0;
		if (flag)
		{
			try
			{
				string text = new string((char*)str);
				new UTF8Encoding(false, true).GetByteCount(text);
				return text;
			}
			catch
			{
			}
		}
		return null;
	}

	/// <summary>
	/// Runs ctl on the container with the key and writes its 64-bit result into the first word of
	/// iterator. It returns iterator so the caller can use the filled slot directly.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock8_13* CopyKeyedKw(NativeLayouts.kx* self, NativeLayouts.OpaqueBlock8_13* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.ctl(self, _Keyval);
		return iterator;
	}

	/// <summary>
	/// Follows the same pattern as CopyKeyedKw but uses ctq on a NativeLayouts.lc container. MoveLc
	/// fills the first word of that same block type.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock8_14* CopyKeyedLb(NativeLayouts.lc* self, NativeLayouts.OpaqueBlock8_14* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.ctq(self, _Keyval);
		return iterator;
	}

	/// <summary>
	/// Reinterprets the record as a NativeLayouts.li and passes it to ctu.
	/// </summary>
	internal unsafe static void DisposeLl(NativeLayouts.NativeRecord49* self)
	{
		Module1.ctu((NativeLayouts.li*)self);
	}

	/// <summary>
	/// Reinterprets the record as a NativeLayouts.lq and passes it to cue.
	/// </summary>
	internal unsafe static void DisposeLs(NativeLayouts.NativeRecord50* self)
	{
		Module1.cue((NativeLayouts.lq*)self);
	}

	internal unsafe static NativeLayouts.OpaqueBlock72_03* AllocateArrayOf72Lk(NativeLayouts.lk* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_03*)result;
	}

	/// <summary>
	/// Uses the same 72-byte limit and 4096-byte threshold as AllocateArrayOf72Lk.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock72_04* AllocateArrayOf72Lr(NativeLayouts.lr* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_04*)result;
	}

	/// <summary>
	/// Follows the same pattern as CopyKeyedKw, writing the result of cux into the iterator's first
	/// word.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock8_17* CopyKeyedMf(NativeLayouts.OpaqueBlock16_02* self, NativeLayouts.OpaqueBlock8_17* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.cux(self, _Keyval);
		return iterator;
	}

	/// <summary>
	/// Follows the same pattern as CopyKeyedKw, writing the result of cuy into the iterator's first
	/// word.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock8_12* CopyKeyedMh(NativeLayouts.mi* self, NativeLayouts.OpaqueBlock8_12* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.cuy(self, _Keyval);
		return iterator;
	}

	/// <summary>
	/// Follows the same pattern as CopyKeyedKw, writing the result of cuz into the iterator's first
	/// word.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock8_24* CopyKeyedMj(NativeLayouts.OpaqueBlock16_09* self, NativeLayouts.OpaqueBlock8_24* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.cuz(self, _Keyval);
		return iterator;
	}

	/// <summary>
	/// Follows the same pattern as CopyKeyedKw, writing the result of cva into the iterator's first
	/// word.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock8_15* CopyKeyedMl(NativeLayouts.mm* self, NativeLayouts.OpaqueBlock8_15* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.cva(self, _Keyval);
		return iterator;
	}

	/// <summary>
	/// Follows the same pattern as CopyKeyedKw, writing the result of cvb into the iterator's first
	/// word.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock8_27* CopyKeyedMn(NativeLayouts.OpaqueBlock16_12* self, NativeLayouts.OpaqueBlock8_27* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.cvb(self, _Keyval);
		return iterator;
	}

	/// <summary>
	/// Follows the same pattern as CopyKeyedKw, writing the result of cvc into the iterator's first
	/// word.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock8_28* CopyKeyedMp(NativeLayouts.OpaqueBlock16_13* self, NativeLayouts.OpaqueBlock8_28* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.cvc(self, _Keyval);
		return iterator;
	}

	/// <summary>
	/// Reinterprets the record as a NativeLayouts.nq and passes it to cwh. The Dispose methods down
	/// to DisposeOm each pair one record layout with one routine.
	/// </summary>
	internal unsafe static void DisposeOh(NativeLayouts.NativeRecord53* self)
	{
		Module1.cwh((NativeLayouts.nq*)self);
	}

	internal unsafe static void DisposeOi(NativeLayouts.NativeRecord48* self)
	{
		Module1.cwi((NativeLayouts.ns*)self);
	}

	internal unsafe static void DisposeOj(NativeLayouts.NativeRecord60* self)
	{
		Module1.cwj((NativeLayouts.nu*)self);
	}

	internal unsafe static void DisposeOk(NativeLayouts.NativeRecord51* self)
	{
		Module1.cwk((NativeLayouts.nw*)self);
	}

	internal unsafe static void DisposeOl(NativeLayouts.NativeRecord63* self)
	{
		Module1.cwl((NativeLayouts.ny*)self);
	}

	internal unsafe static void DisposeOm(NativeLayouts.NativeRecord64* self)
	{
		Module1.cwm((NativeLayouts.oa*)self);
	}

	/// <summary>
	/// Uses the same 72-byte limit and threshold as AllocateArrayOf72Lk. The ob layout it receives
	/// is the layout that MoveMg passes to czh.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock72_07* AllocateArrayOf72Ob(NativeLayouts.ob* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_07*)result;
	}

	internal unsafe static NativeLayouts.OpaqueBlock72_02* AllocateArrayOf72Oc(NativeLayouts.oc* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_02*)result;
	}

	internal unsafe static NativeLayouts.NativeRecord01* AllocateArrayOf72Od(NativeLayouts.od* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.NativeRecord01*)result;
	}

	internal unsafe static NativeLayouts.OpaqueBlock72_05* AllocateArrayOf72Oe(NativeLayouts.oe* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_05*)result;
	}

	internal unsafe static NativeLayouts.NativeRecord04* AllocateArrayOf72Of(NativeLayouts.of* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.NativeRecord04*)result;
	}

	internal unsafe static NativeLayouts.NativeRecord05* AllocateArrayOf72Og(NativeLayouts.og* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.NativeRecord05*)result;
	}

	/// <summary>
	/// Wraps path and filename in a new ExportResult with DataFormat set to DBX and appends it to
	/// the aggregated results of exportResult. Repeated calls add one entry each, and exportResult
	/// must not be null.
	/// </summary>
	internal static void AddDbxAggregatedExport(ExportResult exportResult, string path, string filename)
	{
		ExportResult exportResult2 = new ExportResult(path, filename)
		{
			DataFormat = "DBX"
		};
		// Only a null list is replaced. An existing list keeps its earlier entries.
		bool flag = exportResult.AggregatedExportResults == null;
		if (flag)
		{
			exportResult.AggregatedExportResults = new List<ExportResult>();
		}
		exportResult.AggregatedExportResults.Add(exportResult2);
	}

	/// <summary>
	/// Reinterprets the block as NativeLayouts.pa, passes it to cyz and stores the result in the
	/// block's first word. The store happens after cyz returns, so cyz sees the block's earlier
	/// contents. The same block type is the container that CopyKeyedRb searches.
	/// </summary>
	internal unsafe static void MoveOo(NativeLayouts.OpaqueBlock16_01* self)
	{
		*(long*)self = Module1.cyz((NativeLayouts.pa*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the pc layout and czb's neighbour cza. The block
	/// type matches the container of CopyKeyedSs.
	/// </summary>
	internal unsafe static void MoveOp(NativeLayouts.OpaqueBlock16_08* self)
	{
		*(long*)self = Module1.cza((NativeLayouts.pc*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the pe layout and czb. The block type matches the
	/// container of CopyKeyedSt.
	/// </summary>
	internal unsafe static void MoveOq(NativeLayouts.OpaqueBlock16_10* self)
	{
		*(long*)self = Module1.czb((NativeLayouts.pe*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the pg layout and czc. The block type matches the
	/// container of CopyKeyedSy.
	/// </summary>
	internal unsafe static void MoveOs(NativeLayouts.OpaqueBlock16_06* self)
	{
		*(long*)self = Module1.czc((NativeLayouts.pg*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the pi layout and czd. The block type matches the
	/// container of CopyKeyedSu.
	/// </summary>
	internal unsafe static void MoveOt(NativeLayouts.OpaqueBlock16_04* self)
	{
		*(long*)self = Module1.czd((NativeLayouts.pi*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the pk layout and cze. The block type matches the
	/// container of CopyKeyedSv.
	/// </summary>
	internal unsafe static void MoveOu(NativeLayouts.OpaqueBlock16_03* self)
	{
		*(long*)self = Module1.cze((NativeLayouts.pk*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the pm layout and czf. The block type matches the
	/// container of CopyKeyedSw.
	/// </summary>
	internal unsafe static void MoveOv(NativeLayouts.OpaqueBlock16_07* self)
	{
		*(long*)self = Module1.czf((NativeLayouts.pm*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the po layout and czg. The block type matches the
	/// container of CopyKeyedSx.
	/// </summary>
	internal unsafe static void MoveOw(NativeLayouts.OpaqueBlock16_05* self)
	{
		*(long*)self = Module1.czg((NativeLayouts.po*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the ob layout and czh. The block type matches the
	/// container of CopyKeyedMf.
	/// </summary>
	internal unsafe static void MoveMg(NativeLayouts.OpaqueBlock16_02* self)
	{
		*(long*)self = Module1.czh((NativeLayouts.ob*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the oc layout and czi. The block type matches the
	/// container of CopyKeyedMh.
	/// </summary>
	internal unsafe static void MoveMi(NativeLayouts.mi* self)
	{
		*(long*)self = Module1.czi((NativeLayouts.oc*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the of layout and czj. The block type matches the
	/// container of CopyKeyedMn.
	/// </summary>
	internal unsafe static void MoveMo(NativeLayouts.OpaqueBlock16_12* self)
	{
		*(long*)self = Module1.czj((NativeLayouts.of*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the od layout and czk. The block type matches the
	/// container of CopyKeyedMj.
	/// </summary>
	internal unsafe static void MoveMk(NativeLayouts.OpaqueBlock16_09* self)
	{
		*(long*)self = Module1.czk((NativeLayouts.od*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the oe layout and czl. The block type matches the
	/// container of CopyKeyedMl.
	/// </summary>
	internal unsafe static void MoveMm(NativeLayouts.mm* self)
	{
		*(long*)self = Module1.czl((NativeLayouts.oe*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the og layout and czm. The block type matches the
	/// container of CopyKeyedMp.
	/// </summary>
	internal unsafe static void MoveMq(NativeLayouts.OpaqueBlock16_13* self)
	{
		*(long*)self = Module1.czm((NativeLayouts.og*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the lr layout and czn. The block type matches the
	/// container of CopyKeyedLb.
	/// </summary>
	internal unsafe static void MoveLc(NativeLayouts.lc* self)
	{
		*(long*)self = Module1.czn((NativeLayouts.lr*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the lk layout and czo. The block type matches the
	/// container of CopyKeyedKw.
	/// </summary>
	internal unsafe static void MoveKx(NativeLayouts.kx* self)
	{
		*(long*)self = Module1.czo((NativeLayouts.lk*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the pq layout and czp. The block type matches the
	/// container of CopyKeyedRd.
	/// </summary>
	internal unsafe static void MoveOx(NativeLayouts.OpaqueBlock16_11* self)
	{
		*(long*)self = Module1.czp((NativeLayouts.pq*)self);
	}

	/// <summary>
	/// Follows the same pattern as MoveOo, using the ps layout and czq. The block type matches the
	/// container of CopyKeyedRc.
	/// </summary>
	internal unsafe static void MoveOy(NativeLayouts.oy* self)
	{
		*(long*)self = Module1.czq((NativeLayouts.ps*)self);
	}

	internal unsafe static NativeLayouts.OpaqueBlock72_06* AllocateArrayOf72Pa(NativeLayouts.pa* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_06*)result;
	}

	internal unsafe static NativeLayouts.OpaqueBlock72_13* AllocateArrayOf72Pc(NativeLayouts.pc* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_13*)result;
	}

	internal unsafe static NativeLayouts.NativeRecord02* AllocateArrayOf72Pe(NativeLayouts.pe* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.NativeRecord02*)result;
	}

	internal unsafe static NativeLayouts.OpaqueBlock72_11* AllocateArrayOf72Pg(NativeLayouts.pg* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_11*)result;
	}

	internal unsafe static NativeLayouts.OpaqueBlock72_09* AllocateArrayOf72Pi(NativeLayouts.pi* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_09*)result;
	}

	internal unsafe static NativeLayouts.OpaqueBlock72_08* AllocateArrayOf72Pk(NativeLayouts.pk* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_08*)result;
	}

	internal unsafe static NativeLayouts.OpaqueBlock72_12* AllocateArrayOf72Pm(NativeLayouts.pm* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_12*)result;
	}

	internal unsafe static NativeLayouts.OpaqueBlock72_10* AllocateArrayOf72Po(NativeLayouts.po* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_10*)result;
	}

	internal unsafe static NativeLayouts.NativeRecord03* AllocateArrayOf72Pq(NativeLayouts.pq* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.NativeRecord03*)result;
	}

	internal unsafe static NativeLayouts.OpaqueBlock72_01* AllocateArrayOf72Ps(NativeLayouts.ps* self, ulong _Count)
	{
		bool flag = _Count > 256204778801521550UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 72UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (NativeLayouts.OpaqueBlock72_01*)result;
	}

	/// <summary>
	/// Unlike the other FreeBlock methods, this one adds 24 to the stored value before passing it
	/// to fee. The slot is still reset to zero afterwards.
	/// </summary>
	internal unsafe static void FreeBlockQu(GMP.GmpBlock12* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num + 24UL);
		}
		*(long*)self = 0L;
	}

	/// <summary>
	/// Passes a non-zero stored value to fee and then zeroes the slot, as FreeBlockAndReset does.
	/// </summary>
	internal unsafe static void FreeBlockEf(GMP.GmpBlock10* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	/// <summary>
	/// Passes the block itself to dcv.
	/// </summary>
	internal unsafe static void ReleaseQv(NativeLayouts.NativeBlock24S* self)
	{
		Module1.dcv(self);
	}

	/// <summary>
	/// Passes the block itself to dcw. ReleaseQy, below, instead passes the value stored in its
	/// block.
	/// </summary>
	internal unsafe static void ReleaseQt(NativeLayouts.NativeBuffer* self)
	{
		Module1.dcw(self);
	}

	/// <summary>
	/// The FreeBlock methods from here to FreeBlockJc differ only in block type. Each passes a
	/// non-zero first word to fee and then zeroes it.
	/// </summary>
	internal unsafe static void FreeBlockJi(GMP.GmpBlock07* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	internal unsafe static void FreeBlockJj(GMP.GmpBlock08* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	internal unsafe static void FreeBlockJh(GMP.GmpBlock01* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	internal unsafe static void FreeBlockJg(GMP.GmpBlock03* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	internal unsafe static void FreeBlockJk(GMP.GmpBlock06* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	internal unsafe static void FreeBlockJe(GMP.GmpBlock02* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	internal unsafe static void FreeBlockJc(GMP.GmpBlock05* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	/// <summary>
	/// Stores lp in the slot without passing any previous value to fee. A non-null lp is then
	/// passed to fed, and a null lp leaves the slot at zero.
	/// </summary>
	internal unsafe static GMP.GmpBlock05* AssignJc(GMP.GmpBlock05* self, Converters.NativeBlock01* lp)
	{
		*(long*)self = (long)lp;
		bool flag = lp != null;
		if (flag)
		{
			Module1.fed((Converters.C0*)lp);
		}
		return self;
	}

	internal unsafe static void FreeBlockQw(GMP.GmpBlock09* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	/// <summary>
	/// Passes the current non-zero slot value to fee before storing lp, and then passes a non-null
	/// lp to fed. If lp equals the current value, fee runs on it before fed does.
	/// </summary>
	internal unsafe static GMP.iy* AssignIyTb(GMP.iy* self, Converters.NativeBlock05* lp)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = (long)lp;
		bool flag2 = lp != null;
		if (flag2)
		{
			Module1.fed((Converters.C0*)lp);
		}
		return self;
	}

	/// <summary>
	/// Passes a non-zero first word to fee and then zeroes it.
	/// </summary>
	internal unsafe static void FreeBlockIy(GMP.iy* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	/// <summary>
	/// Copies the first word of lp into self and passes a non-zero copy to fed. The source slot is
	/// unchanged. Unlike AssignIyTb, the earlier value of self is not passed to fee.
	/// </summary>
	internal unsafe static GMP.iy* CopyAssignIy(GMP.iy* self, GMP.iy* lp)
	{
		long num = *(long*)lp;
		*(long*)self = num;
		bool flag = num != 0L;
		if (flag)
		{
			Module1.fed(num);
		}
		return self;
	}

	/// <summary>
	/// Performs the same store and fed step as AssignIyTb but has no fee step for the old value.
	/// </summary>
	internal unsafe static GMP.iy* AssignIyFromTb(GMP.iy* self, Converters.NativeBlock05* lp)
	{
		*(long*)self = (long)lp;
		bool flag = lp != null;
		if (flag)
		{
			Module1.fed((Converters.C0*)lp);
		}
		return self;
	}

	internal unsafe static void FreeBlockQx(GMP.GmpBlock11* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	/// <summary>
	/// Passes a non-zero first word to fee and then zeroes it.
	/// </summary>
	internal unsafe static void FreeBlockIv(GMP.GmpBlock04* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.fee(num);
		}
		*(long*)self = 0L;
	}

	/// <summary>
	/// Stores lp and passes it to fed when it is non-null. Any earlier slot value is not passed to
	/// fee.
	/// </summary>
	internal unsafe static GMP.GmpBlock04* AssignIvYg(GMP.GmpBlock04* self, Converters.NativeBlock92* lp)
	{
		*(long*)self = (long)lp;
		bool flag = lp != null;
		if (flag)
		{
			Module1.fed((Converters.C0*)lp);
		}
		return self;
	}

	/// <summary>
	/// Passes a non-zero stored word to dcw and leaves it in the slot.
	/// </summary>
	internal unsafe static void ReleaseQy(NativeLayouts.qy* self)
	{
		ulong num = (ulong)(*(long*)self);
		bool flag = num != 0UL;
		if (flag)
		{
			Module1.dcw(num);
		}
	}

	internal unsafe static void NoOpRangeQv(NativeLayouts.NativeBlock24S* self, int* _First, int* _Last)
	{
	}

	internal unsafe static Converters.tK* AllocateArrayOf128(NativeLayouts.qz* self, ulong _Count)
	{
		bool flag = _Count > 144115188075855871UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 128UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (Converters.tK*)result;
	}

	/// <summary>
	/// The allocator argument is not used. Only the destination and source are passed to gkw.
	/// </summary>
	internal unsafe static void ConstructTk(NativeLayouts.qz* allocator, Converters.tK* _Ptr, Converters.tK* source)
	{
		Module1.gkw(_Ptr, source);
	}

	/// <summary>
	/// Follows the same pattern as CopyKeyedKw, writing the result of dds into the iterator's first
	/// word.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock8_16* CopyKeyedRb(NativeLayouts.OpaqueBlock16_01* self, NativeLayouts.OpaqueBlock8_16* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.dds(self, _Keyval);
		return iterator;
	}

	internal unsafe static NativeLayouts.OpaqueBlock8_11* CopyKeyedRc(NativeLayouts.oy* self, NativeLayouts.OpaqueBlock8_11* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.ddt(self, _Keyval);
		return iterator;
	}

	internal unsafe static NativeLayouts.OpaqueBlock8_26* CopyKeyedRd(NativeLayouts.OpaqueBlock16_11* self, NativeLayouts.OpaqueBlock8_26* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.ddu(self, _Keyval);
		return iterator;
	}

	/// <summary>
	/// Allocates 4-byte ints. The guard 2^62 - 1 keeps _Count * 4 within 64 bits. 1024 ints reach
	/// exactly 4096 bytes and go to cnh.
	/// </summary>
	internal unsafe static int* AllocateIntArray(Converters.y2* self, ulong _Count)
	{
		bool flag = _Count > 4611686018427387903UL;
		if (flag)
		{
			Module1.cnp();
		}
		ulong num = _Count * 4UL;
		bool flag2 = num >= 4096UL;
		void* result;
		if (flag2)
		{
			result = Module1.cnh(num);
		}
		else
		{
			bool flag3 = num != 0UL;
			if (flag3)
			{
				result = Module1.@new(num);
			}
			else
			{
				result = null;
			}
		}
		return (int*)result;
	}

	/// <summary>
	/// Reinterprets the record as a NativeLayouts.rn and passes it to dem.
	/// </summary>
	internal unsafe static void DisposeRs(NativeLayouts.NativeRecord52* self)
	{
		Module1.dem((NativeLayouts.rn*)self);
	}

	internal unsafe static void DisposeRt(NativeLayouts.NativeRecord47* self)
	{
		Module1.den((NativeLayouts.rp*)self);
	}

	internal unsafe static void DisposeRu(NativeLayouts.NativeRecord62* self)
	{
		Module1.deo((NativeLayouts.rr*)self);
	}

	/// <summary>
	/// Follows the same pattern as CopyKeyedKw, writing the result of dff into the iterator's first
	/// word.
	/// </summary>
	internal unsafe static NativeLayouts.OpaqueBlock8_23* CopyKeyedSs(NativeLayouts.OpaqueBlock16_08* self, NativeLayouts.OpaqueBlock8_23* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.dff(self, _Keyval);
		return iterator;
	}

	internal unsafe static NativeLayouts.OpaqueBlock8_25* CopyKeyedSt(NativeLayouts.OpaqueBlock16_10* self, NativeLayouts.OpaqueBlock8_25* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.dfg(self, _Keyval);
		return iterator;
	}

	internal unsafe static NativeLayouts.OpaqueBlock8_19* CopyKeyedSu(NativeLayouts.OpaqueBlock16_04* self, NativeLayouts.OpaqueBlock8_19* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.dfh(self, _Keyval);
		return iterator;
	}

	internal unsafe static NativeLayouts.OpaqueBlock8_18* CopyKeyedSv(NativeLayouts.OpaqueBlock16_03* self, NativeLayouts.OpaqueBlock8_18* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.dfi(self, _Keyval);
		return iterator;
	}

	internal unsafe static NativeLayouts.OpaqueBlock8_22* CopyKeyedSw(NativeLayouts.OpaqueBlock16_07* self, NativeLayouts.OpaqueBlock8_22* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.dfj(self, _Keyval);
		return iterator;
	}

	internal unsafe static NativeLayouts.OpaqueBlock8_20* CopyKeyedSx(NativeLayouts.OpaqueBlock16_05* self, NativeLayouts.OpaqueBlock8_20* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.dfk(self, _Keyval);
		return iterator;
	}

	internal unsafe static NativeLayouts.OpaqueBlock8_21* CopyKeyedSy(NativeLayouts.OpaqueBlock16_06* self, NativeLayouts.OpaqueBlock8_21* iterator, NativeLayouts.bs* _Keyval)
	{
		*(long*)iterator = Module1.dfl(self, _Keyval);
		return iterator;
	}

	/// <summary>
	/// Reinterprets the record as a NativeLayouts.vj and passes it to dgv. The Dispose methods that
	/// follow each pair one layout with one routine in the same way.
	/// </summary>
	internal unsafe static void DisposeWi(NativeLayouts.NativeRecord59* self)
	{
		Module1.dgv((NativeLayouts.vj*)self);
	}

	internal unsafe static void DisposeWj(NativeLayouts.NativeRecord61* self)
	{
		Module1.dgw((NativeLayouts.vt*)self);
	}

	internal unsafe static void DisposeWk(NativeLayouts.NativeRecord55* self)
	{
		Module1.dgx((NativeLayouts.vy*)self);
	}

	internal unsafe static void DisposeWl(NativeLayouts.NativeRecord54* self)
	{
		Module1.dgy((NativeLayouts.wb*)self);
	}

	internal unsafe static void DisposeWm(NativeLayouts.NativeRecord58* self)
	{
		Module1.dgz((NativeLayouts.wd*)self);
	}

	internal unsafe static void DisposeWn(NativeLayouts.NativeRecord56* self)
	{
		Module1.dha((NativeLayouts.wf*)self);
	}

	internal unsafe static void DisposeWo(NativeLayouts.NativeRecord57* self)
	{
		Module1.dhb((NativeLayouts.wh*)self);
	}

	/// <summary>
	/// Builds one StationOffsets per station equation, each carrying a running total of distance
	/// gaps. It returns null when the alignment or its StationEquations is null, and an empty list
	/// when there are no equations.
	/// </summary>
	internal static List<Converters.StationOffsets> BuildStationDistances(IAlignment alignment)
	{
		bool flag = alignment != null && alignment.StationEquations != null;
		List<Converters.StationOffsets> result;
		if (flag)
		{
			double num = 0.0;
			double num2 = 0.0;
			List<Converters.StationOffsets> list = new List<Converters.StationOffsets>();
			using (List<IStationEquation>.Enumerator enumerator = alignment.StationEquations.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IStationEquation stationEquation = enumerator.Current;
					// Each gap is measured from the previous equation's DistanceAhead, starting
					// from 0, and Abs counts it as positive in either direction. For example, the
					// equations (Distance 100, Ahead 150) and (Distance 400, Ahead 380) give
					// totals of 100 and then 100 + |400 - 150| = 350.
					num = Math.Abs(stationEquation.Distance - num2) + num;
					list.Add(new Converters.StationOffsets(alignment, stationEquation, num));
					// The ahead distance of this equation becomes the starting point for measuring
					// the next gap.
					num2 = stationEquation.DistanceAhead;
				}
			}
			result = list;
		}
		else
		{
			result = null;
		}
		return result;
	}
}
