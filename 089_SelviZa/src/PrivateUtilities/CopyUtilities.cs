using System;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities.Native;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Provides utilities for copying buffered structures to and from byte arrays.
	/// </summary>
	public static class CopyUtilities<T>
		where T : struct
	{
		/// <summary>
		/// Return the size in bytes of the type.
		/// </summary>
		public static int Sizeof()
		{
			return MemoryUtilities.SizeOf<T>();
		}

		/// <summary>
		/// Copy a structure to a byte buffer. May throw an exception on bad buffer size.
		/// </summary>
		/// <param name="source">The structure to copy from.</param>
		/// <param name="destination">The buffer to copy to.</param>
		/// <param name="destinationStart">The destination start position.</param>
		public static int CopyFrom(ref T source, byte[] destination, int destinationStart)
		{
			return MemoryUtilities.StructureToPtr(ref source, destination, destinationStart);
		}

		/// <summary>
		/// Copy an array of structures to a byte buffer. May throw an exception on bad buffer size.
		/// </summary>
		/// <param name="source">The source array to copy from.</param>
		/// <param name="sourceStart">The start index into the source array.</param>
		/// <param name="destination">The buffer to copy to.</param>
		/// <param name="destinationStart">The destination start position.</param>
		/// <param name="sourceCount">The number of structures to copy.</param>
		public static int CopyFrom(T[] source, int sourceStart, byte[] destination, int destinationStart, int sourceCount)
		{
			// sourceStart and sourceCount count elements of T, while destinationStart is a byte
			// position in destination.
			return MemoryUtilities.StructureArrayToPtr(source, sourceStart, destination, destinationStart, sourceCount);
		}

		/// <summary>
		/// Copy from a byte buffer to a structure.
		/// </summary>
		/// <param name="source">The buffer to copy from.</param>
		/// <param name="sourceStart">The source start position.</param>
		/// <param name="destination">The structure to copy to.</param>
		/// <returns>The count of bytes read.</returns>
		public static int CopyTo(byte[] source, int sourceStart, ref T destination)
		{
			return MemoryUtilities.PtrToStructure(source, sourceStart, ref destination);
		}

		/// <summary>
		/// Reads one T starting at byte sourceStart and returns it by value.
		/// </summary>
		public static T CopyTo(byte[] source, int sourceStart)
		{
            return MemoryUtilities.PtrToStructure<T>(source, sourceStart);
		}

		/// <summary>
		/// Copy a byte buffer to an array of structures.
		/// </summary>
		/// <param name="source">The source byte buffer to copy from.</param>
		/// <param name="sourceStart">The source start position in the byte buffer.</param>
		/// <param name="destination">The destination array to copy to.</param>
		/// <param name="destinationStart">The first index into the destination array.</param>
		/// <param name="destinationCount">The number of structures to copy.</param>
		/// <returns>The byte count of the bytes read.</returns>
		public static int CopyTo(byte[] source, int sourceStart, T[] destination, int destinationStart, int destinationCount)
		{
			return MemoryUtilities.PtrToStructureArray(source, sourceStart, destination, destinationStart, destinationCount);
		}

        /// <summary>
        /// Copy structure types between arrays.
        /// </summary>
        /// <param name="source">The source array of T to copy from.</param>
        /// <param name="sourceStart">The starting index into the source array.</param>
        /// <param name="destination">The destination array of T to copy to.</param>
        /// <param name="destinationStart">The first element of destination to write.</param>
        /// <param name="count">The number of structures to copy.</param>
        public static void Copy(T[] source, int sourceStart, T[] destination, int destinationStart, int count)
        {
            MemoryUtilities.StructureArrayToPtr(source, sourceStart, destination, destinationStart, count);
        }

		/// <summary>
		/// Copies only as many whole elements as every source can supply, capped at elementCount,
		/// and returns that count. Any null argument returns 0 and writes nothing.
		/// </summary>
		public static int CopyInterleaved(byte[][] sourceArrays, int[] sourceStarts, int[] bytesPerElementArray, byte[] destination, int destinationStart, int elementCount)
		{
			if(sourceArrays == null || bytesPerElementArray == null || sourceStarts == null || destination == null)
                return 0;

			// With no source arrays the loop below does nothing, and count stays at elementCount.
			int arrayCount = sourceArrays.Length;
			int count = elementCount;
			for(int i = 0; i < arrayCount; i++)
			{
				// Integer division drops a partial trailing element. A 10-byte source starting at
				// 2 with 4 bytes per element gives (10-2)/4 = 2 elements. A zero entry in
				// bytesPerElementArray throws DivideByZeroException, and a null source array
				// throws NullReferenceException.
				count = Math.Min(count, (sourceArrays[i].Length - sourceStarts[i])/bytesPerElementArray[i]);
			}
			// A negative elementCount, or a start far enough past its array's end, makes count
			// negative. Zero is not caught here and is passed on to the interleave.
			if(count < 0)
                return 0;

			MemoryUtilities.InterleaveArrays(sourceArrays, sourceStarts, bytesPerElementArray, destination, destinationStart, count);

			return count;
		}

		/// <summary>
		/// Copies the lists into arrays and calls the array overload. A null sourceArrays throws
		/// here instead of returning 0. Every other list must hold at least as many items as
		/// sourceArrays.
		/// </summary>
		public static int CopyInterleaved(System.Collections.Generic.IList<byte[]> sourceArrays, System.Collections.Generic.IList<int> sourceStarts, System.Collections.Generic.IList<int> bytesPerElementArray, byte[] destination, int destinationStart, int elementCount)
		{
			int numberOfArrays = sourceArrays.Count;
			byte[][] sourceArray = new byte[numberOfArrays][];
			int[] sourceStartArray = new int[numberOfArrays];
			int[] bytesPerElementArray_ = new int[numberOfArrays];
			for(int i=0; i < numberOfArrays ; i++)
			{
				sourceArray[i] = sourceArrays[i];
				sourceStartArray[i] = sourceStarts[i];
				bytesPerElementArray_[i] = bytesPerElementArray[i];
			}
			return CopyInterleaved(sourceArray, sourceStartArray, bytesPerElementArray_, destination, destinationStart, elementCount);
		}

        /// <summary>
        /// Compares two regions of memory.
        /// </summary>
        /// <param name="source">The array of T to compare from.</param>
        /// <param name="sourceStart">The start of the source.</param>
        /// <param name="other">The array of T to compare to.</param>
        /// <param name="otherStart">The start index into the other array.</param>
        /// <param name="count">The number of elements to compare.</param>
        /// <returns>A value of 0 means they are identical.</returns>
        public static int MemoryCompare(T[] source, int sourceStart, T[] other, int otherStart, int count)
	    {
			return MemoryUtilities.MemoryCompare(source, sourceStart, other, otherStart, count);
	    }

        /// <summary>
        /// Compares two regions of memory.
        /// </summary>
        /// <param name="source">The source array of T to compare from.</param>
        /// <param name="other">The other array of T to compare to.</param>
        /// <returns>A value of 0 means they are identical.</returns>
        public static int MemoryCompare(ref T source, ref T other)
        {
            return MemoryUtilities.MemoryCompare(ref source, ref other);
        }
	}

	/// <summary>
	/// Provides utilities for copying buffers of floating point numbers.
	/// </summary>
	public static class CopyUtilities
	{
		/// <summary>
		/// Perform a memory conversion from one type to another. The types must be blittable. 
		/// This does NOT set the buffer position, it does NOT change the limit. This does NOT check
		/// byte alignment between the two types either.
		/// </summary>
		/// <typeparam name="T">The source type.</typeparam>
		/// <typeparam name="Td">The destination type.</typeparam>
		/// <param name="source">The source array.</param>
        /// <param name="sourceOffsetInBytes">The source offset in bytes.</param>
		/// <param name="destination">The destination array.</param>
        /// <param name="destinationOffsetInBytes">The destination offset in bytes.</param>
        /// <param name="numberOfBytes">The number of bytes to copy.</param>
		/// <returns>The count of bytes copied.</returns>
		public static int BufferBlockCopy<T,Td>(T[] source, int sourceOffsetInBytes, Td[] destination, int destinationOffsetInBytes, int numberOfBytes)
			where T : struct
			where Td : struct
		{
            // Both offsets are in bytes, not elements. For a float array, element 3 starts at byte
            // offset 12.
            return MemoryUtilities.BufferBlockCopy(source, sourceOffsetInBytes, destination, destinationOffsetInBytes, numberOfBytes);
        }
	}
}
