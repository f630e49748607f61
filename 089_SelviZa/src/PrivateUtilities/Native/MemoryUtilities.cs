/*
 * Moves raw bytes between arrays of structures and byte arrays. Every public copy turns element
 * positions into byte offsets with SizeOf and goes through the private Copy, which checks bounds,
 * pins both arrays and copies with Buffer.MemoryCopy. Single values are wrapped in one-element
 * arrays so they can take the same path.
 */
using System;
using System.Runtime.InteropServices;

namespace SelviZa.PrivateUtilities.Native
{
	/// <summary>
	/// Raw copies between blittable structures and byte buffers. Positions given as "start" of
	/// a T[] count elements; positions in a byte[] count bytes. The copy methods return the
	/// number of bytes they moved.
	/// </summary>
	public static class MemoryUtilities
	{
		public static int SizeOf<T>() where T : struct
		{
			return Marshal.SizeOf(typeof(T));
		}

		private static unsafe int Copy(Array source, int sourceOffset, Array destination, int destinationOffset, int byteCount)
		{
			// A zero or negative count copies nothing and skips the range checks.
			if (byteCount <= 0)
				return 0;
			if (sourceOffset < 0 || destinationOffset < 0
				|| sourceOffset + byteCount > Buffer.ByteLength(source)
				|| destinationOffset + byteCount > Buffer.ByteLength(destination))
				throw new ArgumentOutOfRangeException("byteCount");
			// Pinning stops the garbage collector from moving the arrays while raw pointers into
			// them are in use, and it throws if the element type is not blittable; the finally
			// block releases both handles whether or not the copy succeeds.
			GCHandle src = GCHandle.Alloc(source, GCHandleType.Pinned);
			GCHandle dst = GCHandle.Alloc(destination, GCHandleType.Pinned);
			try
			{
				byte* s = (byte*)src.AddrOfPinnedObject() + sourceOffset;
				byte* d = (byte*)dst.AddrOfPinnedObject() + destinationOffset;
				Buffer.MemoryCopy(s, d, byteCount, byteCount);
			}
			finally
			{
				src.Free();
				dst.Free();
			}
			return byteCount;
		}

		public static int StructureToPtr<T>(ref T source, byte[] destination, int destinationStart) where T : struct
		{
			T[] one = { source };
			return Copy(one, 0, destination, destinationStart, SizeOf<T>());
		}

		public static int StructureArrayToPtr<T>(T[] source, int sourceStart, byte[] destination, int destinationStart, int sourceCount) where T : struct
		{
			int size = SizeOf<T>();
			return Copy(source, sourceStart * size, destination, destinationStart, sourceCount * size);
		}

		public static int StructureArrayToPtr<T>(T[] source, int sourceStart, T[] destination, int destinationStart, int count) where T : struct
		{
			Array.Copy(source, sourceStart, destination, destinationStart, count);
			// Array.Copy moves elements rather than bytes, so the byte count returned here is
			// calculated, not counted during the copy.
			return count * SizeOf<T>();
		}

		public static int PtrToStructure<T>(byte[] source, int sourceStart, ref T destination) where T : struct
		{
			T[] one = new T[1];
			// Reads SizeOf<T>() bytes at sourceStart into a one-element array, then copies that
			// element out.
			int count = Copy(source, sourceStart, one, 0, SizeOf<T>());
			destination = one[0];
			return count;
		}

		public static T PtrToStructure<T>(byte[] source, int sourceStart) where T : struct
		{
			T value = default(T);
			PtrToStructure(source, sourceStart, ref value);
			return value;
		}

		public static int PtrToStructureArray<T>(byte[] source, int sourceStart, T[] destination, int destinationStart, int destinationCount) where T : struct
		{
			int size = SizeOf<T>();
			return Copy(source, sourceStart, destination, destinationStart * size, destinationCount * size);
		}

		/// <summary>
		/// Writes count elements, each made of one element of every source array in turn.
		/// </summary>
		public static void InterleaveArrays(byte[][] sourceArrays, int[] sourceStarts, int[] bytesPerElementArray, byte[] destination, int destinationStart, int count)
		{
			int d = destinationStart;
			for (int e = 0; e < count; e++)
			{
				for (int a = 0; a < sourceArrays.Length; a++)
				{
					// Example: 12-byte positions and 4-byte colours give 16 bytes per element,
					// laid out as position 0, colour 0, position 1, colour 1; the destination
					// needs count times the summed widths.
					int n = bytesPerElementArray[a];
					Buffer.BlockCopy(sourceArrays[a], sourceStarts[a] + e * n, destination, d, n);
					d += n;
				}
			}
		}

		/// <summary>
		/// Compares the bytes of count elements; the result has the sign of the first difference.
		/// </summary>
		public static int MemoryCompare<T>(T[] source, int sourceStart, T[] other, int otherStart, int count) where T : struct
		{
			int size = SizeOf<T>();
			byte[] a = new byte[count * size];
			byte[] b = new byte[count * size];
			Copy(source, sourceStart * size, a, 0, a.Length);
			Copy(other, otherStart * size, b, 0, b.Length);
			// Bytes are compared as unsigned values in memory order, so on a little-endian machine
			// the ints 256 and 1 compare as -1 rather than by their numeric value.
			for (int i = 0; i < a.Length; i++)
			{
				if (a[i] != b[i])
					return a[i] < b[i] ? -1 : 1;
			}
			return 0;
		}

		public static int MemoryCompare<T>(ref T source, ref T other) where T : struct
		{
			return MemoryCompare(new[] { source }, 0, new[] { other }, 0, 1);
		}

		public static int BufferBlockCopy<T, Td>(T[] source, int sourceOffsetInBytes, Td[] destination, int destinationOffsetInBytes, int numberOfBytes)
			where T : struct
			where Td : struct
		{
			// Unlike the other overloads, both offsets here are already in bytes.
			return Copy(source, sourceOffsetInBytes, destination, destinationOffsetInBytes, numberOfBytes);
		}
	}
}
