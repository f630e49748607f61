/*
 * Moves bytes between a stream, binary reader or binary writer and a chunked byte array whose
 * position is held by a cursor. Each read source's Read method is wrapped in one delegate type, so
 * both share InternalRead. InternalRead fills the rest of the current chunk, then whole chunks,
 * then a tail, and stops early when the source runs dry. Writes hand the work to the cursor's
 * ProcessAndIncrement.
 */
using System.IO;

namespace SelviZa.PrivateUtilities
{
	public static class ChunkedArrayIOAdapter
	{
		private delegate int ReadBytesToBufferDelegate(byte[] buffer, int offset, int count);

		public static int Read(Stream source, ChunkedArrayCursor<byte> cursor, int count) =>
			InternalRead(new ReadBytesToBufferDelegate(source.Read), cursor, count);

		public static int Read(BinaryReader source, ChunkedArrayCursor<byte> cursor, int count) =>
			InternalRead(new ReadBytesToBufferDelegate(source.Read), cursor, count);

		public static void Write(Stream destination, ChunkedArrayCursor<byte> cursor, int count) =>
			cursor.ProcessAndIncrement(count, destination.Write);

		public static void Write(BinaryWriter destination, ChunkedArrayCursor<byte> cursor, int count) =>
			cursor.ProcessAndIncrement(count, destination.Write);

		/// <summary>
		/// Loops because one Read call may return fewer bytes than asked; the total falls short of
		/// count only once the source returns zero.
		/// </summary>
		private static int SinglePassRead(ReadBytesToBufferDelegate reader, byte[] buffer, int offset, int count)
		{
			int totalRead = 0;
			int readThisStep;
			while (count > 0 && (readThisStep = reader(buffer, offset, count)) > 0)
			{
				count -= readThisStep;
				offset += readThisStep;
				totalRead += readThisStep;
			}
			return totalRead;
		}

		private static int InternalRead(ReadBytesToBufferDelegate reader, ChunkedArrayCursor<byte> cursor, int count)
		{
			int totalRead = 0;
			int requiredEnd = cursor.Offset + count;
			int currentArrayLength = cursor.CurrentArray.Length;

			if (requiredEnd < currentArrayLength)
			{
				totalRead += SinglePassRead(reader, cursor.CurrentArray, cursor.Offset, count);
				cursor.Advance(totalRead);
				return totalRead;
			}

			// When the request ends exactly at the chunk's end, a full read moves the cursor to
			// the next chunk instead of leaving it at the end of the current one.
			if (requiredEnd == currentArrayLength)
			{
				totalRead += SinglePassRead(reader, cursor.CurrentArray, cursor.Offset, count);
				if (totalRead == count)
					cursor.MoveToNextArray();
				else
					cursor.Advance(totalRead);
				return totalRead;
			}

			// Otherwise the request spans chunks; with 10-byte chunks, offset 6 and count 25, this
			// reads 4, the loop reads 10 twice while more than 10 remain, and the tail reads the
			// last 1.
			int remainingInArray = currentArrayLength - cursor.Offset;
			totalRead += SinglePassRead(reader, cursor.CurrentArray, cursor.Offset, remainingInArray);
			count -= remainingInArray;
			if (totalRead < remainingInArray)
			{
				cursor.Advance(totalRead);
				return totalRead;
			}

			cursor.MoveToNextArray();
			int chunkCapacity = cursor.ChunkCapacity;
			int singleRead;
			while (count > chunkCapacity)
			{
				singleRead = SinglePassRead(reader, cursor.CurrentArray, cursor.Offset, chunkCapacity);
				totalRead += singleRead;
				count -= singleRead;
				if (singleRead < chunkCapacity)
				{
					cursor.Advance(singleRead);
					return totalRead;
				}
				cursor.MoveToNextArray();
			}

			if (count > 0)
			{
				singleRead = SinglePassRead(reader, cursor.CurrentArray, cursor.Offset, count);
				cursor.Advance(singleRead);
				totalRead += singleRead;
			}
			return totalRead;
		}
	}
}
