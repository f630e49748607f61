/*
 * Stores a long run of struct values in several arrays ("chunks") that all share one capacity,
 * with only the last chunk allowed to be shorter, so element i lives in chunk i / capacity at
 * offset i % capacity. Constructors fix the capacity and length, and SetData then allocates the
 * chunks. Extend grows the data while keeping every chunk but the last full. For serialization,
 * GetObjectData writes the sizes and either compressed bytes or the raw chunks. The
 * deserialization constructor reads these back, and OnDeserialization rebuilds the chunks from
 * compressed bytes once the object graph is complete.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;

namespace SelviZa.PrivateUtilities
{
	[Serializable]
	public class ChunkedArray<T> : ISerializable, IDeserializationCallback
		where T : struct
	{
		/// <summary>
		/// Chunks of double use this fixed element count instead of a capacity derived from a byte
		/// limit.
		/// </summary>
		private const int _DoubleArraySize = 999;

		private T[][] _Data;
		private Type _SerializationStreamType;
		private readonly int _ChunkCapacity;
		private int _ChunkCount;
		private int _Length;
		private byte[][] _CompressedData;

		/// <summary>
		/// Builds one full chunk, so Length equals ChunkCapacity from the start.
		/// </summary>
		internal ChunkedArray()
		{
			if (typeof(T).Equals(typeof(double)))
				this._ChunkCapacity = _DoubleArraySize;
			else
				this._ChunkCapacity = GCUtilities.SmallObjectMaxByteCount / CopyUtilities<T>.Sizeof();
			this._ChunkCount = 1;
			this._Data = new T[1][];
			this._Data[0] = new T[this._ChunkCapacity];
			this._Length = this._ChunkCapacity;
		}

		private static void SetData(ChunkedArray<T> toSet)
		{
			// Needs Length > 0, since a count of 0 would index chunk -1. For example, Length 2500
			// with capacity 1000 gives 3 chunks of 1000, 1000 and 500; Length 2000 gives 2 full
			// chunks.
			toSet._ChunkCount = (int)Math.Ceiling((double)toSet.Length / toSet._ChunkCapacity);
			toSet._Data = new T[toSet._ChunkCount][];
			int remainder = toSet.Length;
			int loopIndex = 0;
			while (loopIndex < toSet._ChunkCount - 1)
			{
				toSet._Data[loopIndex] = new T[toSet._ChunkCapacity];
				remainder -= toSet._ChunkCapacity;
				loopIndex++;
			}
			toSet._Data[toSet._ChunkCount - 1] = new T[remainder];
		}

		public ChunkedArray(int dataCount) : this(dataCount, 1) { }
		/// <summary>
		/// The capacity is a whole number of records, so no record spans two chunks. For example,
		/// double with 4 elements per record gives 999 / 4 = 249 records, a capacity of 996. A
		/// count of 0 or less returns early, leaving _Data null and capacity 0.
		/// </summary>
		public ChunkedArray(int recordCount, int perRecordElementCount)
		{
			int elemCount = recordCount * perRecordElementCount;
			this._Length = elemCount;
			if (elemCount <= 0)
				return;

			int recPerChunkCap;
			if (typeof(T).Equals(typeof (double)))
				recPerChunkCap = _DoubleArraySize / perRecordElementCount;
			else
			{
				//NOTE: Opportunity for a tuning parameter.
				//For now we will base max array size on LOH max object size and simply GC.
				int objSize = CopyUtilities<T>.Sizeof();
				recPerChunkCap = GCUtilities.SmallObjectMaxByteCount / (perRecordElementCount * objSize);
			}
			this._ChunkCapacity = recPerChunkCap * perRecordElementCount;
			ChunkedArray<T>.SetData(this);
		}

		/// <summary>
		/// Allocates fresh chunks with the source's capacity, then fills them from the source
		/// starting at offset through the cursor's SetAndIncrement.
		/// </summary>
		public ChunkedArray(ChunkedArray<T> source, int offset, int count)
		{
			this._ChunkCapacity = source._ChunkCapacity;
			this._Length = count;
			ChunkedArray<T>.SetData(this);
			this.GetChunkedArrayCursor(0).SetAndIncrement(source.GetChunkedArrayCursor(offset), count);
		}

		public ChunkedArray(T[] array) : this(new T[][] { array }) { }
		/// <summary>
		/// Wraps the given arrays directly rather than copying them, so the caller's arrays and
		/// this object share storage. The capacity comes from the first array. For example, arrays
		/// of 1000, 1000 and 300 give Length 2300.
		/// </summary>
		private ChunkedArray(T[][] array)
		{
			if (array == null || array.Length <= 0)
			{
				this._Length = 0;
				this._ChunkCapacity = 0;
				this._ChunkCount = 0;
			}
			else
			{
				this._ChunkCount = array.Length;
				this._ChunkCapacity = array[0].Length;
				this._Length = this._ChunkCapacity * (array.Length - 1) + array[array.Length - 1].Length;
			}
			this._Data = array;
		}

		internal int ChunkCapacity { get { return this._ChunkCapacity; } }
		public int Length { get { return this._Length; } }

		/// <summary>
		/// Asking for a length no larger than the current one does nothing.
		/// </summary>
		internal void Extend(int dataCount)
		{
			if (dataCount <= this.Length)
				return;

			int lengthDiff = dataCount - this.Length;
			// This is the total room across all chunks, not the room left over.
			int capacityLeft = this._ChunkCount * this._ChunkCapacity;
			// This grows the last chunk in place when the free room left in it is at least the
			// amount needed, an exact fit included. Otherwise it takes the chunk-adding path.
			if ((capacityLeft - this.Length) >= lengthDiff) //ok to resize
			{
				T[] cur = this._Data[this._ChunkCount - 1];
				T[] newArray = new T[cur.Length + lengthDiff];
				Array.Copy(cur, 0, newArray, 0, cur.Length);
				this._Data[this._ChunkCount - 1] = newArray;
				this._Length = dataCount;
			}
			else
			{
				// Pads the last chunk to full capacity before new chunks are appended, because Get
				// and Set assume every chunk but the last is full. Example: capacity 1000, chunks
				// of 1000 and 400, Extend(2500). The last chunk becomes 1000 and Length 2000,
				// giving 3 chunks. Then rem = 2500 - 2000 = 500, and the last chunk is new T[500].
				if (this._Data[this._ChunkCount - 1].Length < this._ChunkCapacity)
				{
					int lengthDiff2 = this._ChunkCapacity - this._Data[this._ChunkCount - 1].Length;
					T[] cur = this._Data[this._ChunkCount - 1];
					T[] newArray = new T[this._ChunkCapacity];
					Array.Copy(cur, 0, newArray, 0, cur.Length);
					this._Data[this._ChunkCount - 1] = newArray;
					this._Length += lengthDiff2;
				}

				// Existing chunk arrays are reused as they are; only the outer array is replaced.
				int tempChunkCount = (int)Math.Ceiling((double)dataCount / this._ChunkCapacity);
				T[][] newData = new T[tempChunkCount][];
				int rem = dataCount;
				int loopIndex = 0;
				while (loopIndex < this._ChunkCount)
				{
					newData[loopIndex] = this._Data[loopIndex];
					rem -= this._ChunkCapacity;
					loopIndex++;
				}

				this._Data = newData;
				this._ChunkCount = tempChunkCount;

				while (loopIndex < this._ChunkCount - 1)
				{
					this._Data[loopIndex] = new T[this._ChunkCapacity];
					rem -= this._ChunkCapacity;
					loopIndex++;
				}
				this._Data[this._ChunkCount - 1] = new T[rem];
				this._Length = dataCount;
			}
		}

		public void Set(int index, T value)
		{
			// Example: index 2345 with capacity 1000 gives chunk 2, offset 345. The only range
			// check is the one the array itself does.
			int chunkIndex = index / this._ChunkCapacity;
			int arrayIndex = index - chunkIndex * this._ChunkCapacity;
			this._Data[chunkIndex][arrayIndex] = value;
		}

		public T Get(int index)
		{
			int chunkIndex = index / this._ChunkCapacity;
			int arrayIndex = index - chunkIndex * this._ChunkCapacity;
			return this._Data[chunkIndex][arrayIndex];
		}

		public ChunkedArrayCursor<T> GetChunkedArrayCursor(int dataIndex)
		{
			return new ChunkedArrayCursor<T>(dataIndex, this);
		}

		public ChunkLocation GetChunkLocation(int dataIndex)
		{
			return new ChunkLocation(this, dataIndex);
		}
		/// <summary>
		/// Resolves an index once and holds the chunk array itself, so later reads and writes skip
		/// the division. If Extend later replaces the last chunk, a location taken earlier still
		/// points at the old array.
		/// </summary>
		public struct ChunkLocation
		{
			private T[] _Array;
			private int _Offset;
			/// <summary>
			/// Math.DivRem gives the chunk index as the quotient and puts the remainder into
			/// _Offset.
			/// </summary>
			internal ChunkLocation(ChunkedArray<T> parent, int index) { this._Array = parent._Data[Math.DivRem(index, parent._ChunkCapacity, out this._Offset)]; }
			public T[] Array { get { return this._Array; } }
			public int Offset { get { return this._Offset; } }
			public T Element
			{
				get { return this._Array[this._Offset]; }
				set { this._Array[this._Offset] = value; }
			}
		}

		internal T[] getData(int index) { return this._Data[index]; }
		internal void setData(int chunkIndex, int offset, T value) { this._Data[chunkIndex][offset] = value; }
		internal int ChunkCount { get { return this._ChunkCount; } }

		/// <summary>
		/// Pairs the byte storage with the count of bytes actually written, because the storage can
		/// be longer than that count.
		/// </summary>
		protected class CompressedData
		{
			private ChunkedArray<byte> array;
			private int length;
			public CompressedData(ChunkedArray<byte> array, int length)
			{
				this.array = array;
				this.length = length;
			}
			public ChunkedArray<byte> Array { get { return this.array; } }
			public int Length { get { return this.length; } }
		}

		protected virtual CompressedData CompressData()
		{
			using (ChunkStream stream = new ChunkStream())
			{
				// SerializationStreamType must have a constructor taking (Stream,
				// CompressionMode), as DeflateStream and GZipStream do.
				ConstructorInfo info = this.SerializationStreamType.GetConstructor(new Type[] { typeof(Stream), typeof(CompressionMode) });
				using (Stream s = (Stream)info.Invoke(new object[] { new NoCloseStream(stream), CompressionMode.Compress }))
				{
					byte[] buff = null;
					// Byte chunks are written straight to the stream. Other types are first
					// converted through a byte buffer the size of one full chunk.
					if (typeof(T).Equals(typeof(byte)))
					{
						for (int index = 0; index < this._ChunkCount; index++)
							s.Write((byte[])(object)this._Data[index], 0, this._Data[index].Length);
					}
					else
					{
						buff = new byte[this._ChunkCapacity * CopyUtilities<T>.Sizeof()];

						for (int index = 0; index < this._ChunkCount; index++)
						{
							T[] array = this._Data[index];
							int used = CopyUtilities<T>.CopyFrom(array, 0, buff, 0, array.Length);
							s.Write(buff, 0, used);
						}
					}

					s.Close(); //it's important so it flushes data to our stream.
				}
				return new CompressedData(stream.GetBuffer(), (int)stream.Length);
			}
		}
		protected virtual T[][] DecompressData()
		{
			T[][] temp = new T[this._ChunkCount][];
			// Wraps the byte chunks saved by GetObjectData, so their capacity comes from the first
			// saved chunk.
			ChunkStream stream = new ChunkStream(new ChunkedArray<byte>(this._CompressedData), false);
			ConstructorInfo info = this.SerializationStreamType.GetConstructor(new Type[] { typeof(Stream), typeof(CompressionMode) });
			int totalElementsRead = 0;
			using (Stream s = (Stream)info.Invoke(new object[] { new NoCloseStream(stream), CompressionMode.Decompress }))
			{
				if (typeof(T).Equals(typeof(byte)))
				{
					for (int index = 0; index < this._ChunkCount; index++)
					{
						// Each chunk receives the full capacity, or whatever is left for the last
						// chunk, which mirrors the layout SetData builds.
						int elemRem = this.Length - totalElementsRead;
						if (elemRem > this._ChunkCapacity)
							elemRem = this._ChunkCapacity;

						temp[index] = new T[elemRem];

						int pos = 0;
						// Read may return fewer bytes than asked for, so this loops until the
						// chunk is filled.
						while (pos < elemRem)
							pos += s.Read((byte[])(object)temp[index], pos, elemRem - pos);

						totalElementsRead += elemRem;
					}
				}
				else
				{
					int tSize = CopyUtilities<T>.Sizeof();

					//We'll read into this buffer first to decompress.  Then copy data into 'array'.
					byte[] buff = new byte[this._ChunkCapacity * tSize];

					int rem = 0;
					for (int index = 0; index < this._ChunkCount; index++)
					{
						rem = this.Length - totalElementsRead;
						if (rem > this._ChunkCapacity)
							rem = this._ChunkCapacity;

						int len = rem * tSize;

						//FYI, we're guaranteed len will always be <= buff.Length.

						int pos = 0;
						while (pos < len)
							pos += s.Read(buff, pos, len - pos);

						T[] array = new T[rem];
						CopyUtilities<T>.CopyTo(buff, 0, array, 0, rem);
						totalElementsRead += rem;
						temp[index] = array;
					}
				}
			}
			return temp;
		}

		/// <summary>
		/// If a stream type was saved but _CompressedData is null, the data was stored raw and is
		/// read from _Data. When the data is compressed, _Data stays null until OnDeserialization
		/// runs.
		/// </summary>
		protected ChunkedArray(SerializationInfo info, StreamingContext context)
		{
			this._ChunkCapacity = info.GetInt32("_ChunkCapacity");
			this._ChunkCount = info.GetInt32("_ChunkCount");
			this._Length = info.GetInt32("_Length");
			this._SerializationStreamType = (Type)info.GetValue("_SerializationStreamType", typeof(Type));

			if (this._SerializationStreamType != null)
			{
				this._CompressedData = (byte[][])info.GetValue("_CompressedData", typeof(byte[][]));
				if (this._CompressedData != null)
					return;
			}

			this._Data = (T[][])info.GetValue("_Data", typeof(T[][]));
		}
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("_ChunkCapacity", this._ChunkCapacity);
			info.AddValue("_ChunkCount", this._ChunkCount);
			info.AddValue("_Length", this._Length);
			info.AddValue("_SerializationStreamType", this._SerializationStreamType);

			if (this._SerializationStreamType != null)
			{
				CompressedData data = this.CompressData();
				// The compressed form is kept only if its byte count does not exceed _Length, the
				// element count. Otherwise the raw chunks are stored.
				if (data.Length <= this._Length)
				{
					//the stream's data is padded, so trim the last chunk
					//to the compressed length.
					int rem = data.Length % data.Array._ChunkCapacity;
					if (rem != 0)
					{
						byte[] fromStream = new byte[rem];
						Buffer.BlockCopy(data.Array._Data[data.Array._ChunkCount - 1], 0, fromStream, 0, rem);
						data.Array._Data[data.Array._ChunkCount - 1] = fromStream;
						data.Array._Length = data.Length;
					}
					info.AddValue("_CompressedData", data.Array._Data);
					return;
				}

				//else, we'll just store the data uncompressed.
				info.AddValue("_CompressedData", null);
			}
			info.AddValue("_Data", this._Data);
		}
		/// <summary>
		/// Must be set before serializing to turn on compression. Leaving it null stores the raw
		/// chunks.
		/// </summary>
		public Type SerializationStreamType
		{
			get { return this._SerializationStreamType; }
			set { this._SerializationStreamType = value; }
		}
		/// <summary>
		/// Decompression waits until here, when the whole graph has been deserialized. The
		/// compressed copy is then dropped.
		/// </summary>
		public void OnDeserialization(object sender)
		{
			if (this._CompressedData != null)
				this._Data = this.DecompressData();
			this._CompressedData = null;
		}
	}
}
