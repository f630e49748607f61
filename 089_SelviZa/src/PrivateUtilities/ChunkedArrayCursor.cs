/*
 * Walks a ChunkedArray<T> by keeping a chunk index and an offset inside that chunk, and converts
 * that pair to and from a flat position. Offset -1 marks the before-start state, and a chunk index
 * equal to ChunkCount marks the after-end state. Bulk transfers go through ProcessAndIncrement,
 * which splits a count into spans that each lie within one chunk and passes each span to a
 * Processor delegate. Getter and setter helpers keep a running index into the other array, so that
 * successive spans land next to each other.
 */
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
  public class ChunkedArrayCursor<T> where T : struct
  {
    /// <summary>
    /// Index of the chunk the cursor is in; equals ChunkCount once the cursor is past the end.
    /// </summary>
    private int mChunkNumber;
    /// <summary>
    /// Offset inside the current chunk; -1 together with chunk 0 means before the first element.
    /// </summary>
    private int mOffsetInChunk;
    private readonly ChunkedArray<T> mChunkedArray;

    internal ChunkedArrayCursor(int position, ChunkedArray<T> chunkedArray)
    {
      mChunkedArray = chunkedArray;
      Position = position;
    }

    #region private state accessors

    /// <summary>
    /// Size of a full chunk; Move reads the last chunk's actual length separately because it may be
    /// shorter.
    /// </summary>
    internal int ChunkCapacity {
      get {
        return mChunkedArray.ChunkCapacity;
      }
    }

    internal void NextChunk()
    {
      mChunkNumber += 1;
      mOffsetInChunk = 0;
    }

    /// <summary>
    /// Adds to the offset without rolling over into the next chunk, so the caller must keep the
    /// count within the chunk.
    /// </summary>
    internal void Increment(int number)
    {
      mOffsetInChunk += number;
    }
    #endregion


    #region basic accessors

    public int Offset
    {
      get
      {
        return mOffsetInChunk;
      }
    }

    public T[] CurrentArray
    {
      get
      {
        return mChunkedArray.getData(mChunkNumber);
      }
    }

    public int Position
    {
      get
      {
        // Before-start is checked first because that state keeps chunk 0 with offset -1, which
        // would otherwise compute to -1 anyway.
        if (BeforeStart)
        {
          return -1;
        }
        else if (AfterEnd)
        {
          return mChunkedArray.Length;
        }
        else
        {
          // With capacity 4, chunk 2 and offset 1 give 2*4+1 = 9.
          return mChunkNumber * mChunkedArray.ChunkCapacity + mOffsetInChunk;
        }
      }
      set
      {
        if (value == 0)
        {
          mChunkNumber = 0;
          mOffsetInChunk = 0;
        }
        else if(value > 0)
        {
          if (value == mChunkedArray.Length)
          {
            // Setting chunk to ChunkCount produces the state that AfterEnd reports, so Length maps
            // to after-end.
            mChunkNumber = mChunkedArray.ChunkCount;
            mOffsetInChunk = 0;
          }
          else if (value < mChunkedArray.Length)
          {
            // For value 9 and capacity 4, DivRem gives chunk 2 and offset 1.
            mChunkNumber = System.Math.DivRem(value,
              mChunkedArray.ChunkCapacity, out mOffsetInChunk);
          }
          else
          {
            throw IllegalArgumentExceptionFactory
              .ConstructFromArgumentName("value");
          }
        }
        else
        {
          // -1 is the only negative value accepted; any other negative value throws.
          if (value == -1)
          {
            mChunkNumber = 0;
            mOffsetInChunk = -1;
          }
          else
          {
            throw IllegalArgumentExceptionFactory
              .ConstructFromArgumentName("value");
          }
        }
      }
    }

    public T Current
    {
      get
      {
        return mChunkedArray.getData(mChunkNumber)[mOffsetInChunk];
      }
      set
      {
        mChunkedArray.setData(mChunkNumber, mOffsetInChunk, value);
      }
    }

    public bool IsValid
    {
      get
      {
        // True only when the chunk index is in range and the cursor is not before the start.
        if (mChunkNumber < mChunkedArray.ChunkCount)
        {
          return mOffsetInChunk >= 0;
        }
        return false;
      }
    }

    public bool AfterEnd
    {
      get
      {
        return mChunkNumber >= mChunkedArray.ChunkCount;
      }
    }

    public bool BeforeStart
    {
      get
      {
        return mOffsetInChunk < 0;
      }
    }
    #endregion

    #region data transfer functionality

    private ArrayGetterType ArrayGetter
    {
      get
      {
        if (mArrayGetter == null)
        {
          mArrayGetter = new ArrayGetterType();
          mArrayGetterWrapper = new Processor(mArrayGetter.Process);
        }
        return mArrayGetter;
      }
    }

    private ArraySetterType ArraySetter
    {
      get
      {
        if (mArraySetter == null)
        {
          mArraySetter = new ArraySetterType();
          mArraySetterWrapper = new Processor(mArraySetter.Process);
        }
        return mArraySetter;
      }
    }

    /// <summary>
    /// Advances by toMove elements across chunk boundaries; it reads CurrentArray first, so the
    /// cursor must be on an existing chunk.
    /// </summary>
    public void Move(int toMove)
    {
      var chunkLength = CurrentArray.Length;
      if (toMove > chunkLength)
      {
        int numberToOffset;
        // Capacity 4, chunk 0, offset 3, toMove 6: DivRem gives 1 chunk with 2 left over, so
        // offset 5 rolls over to chunk 2, offset 1, which is position 9.
        int chunksToMove = System.Math.DivRem(toMove, mChunkedArray.ChunkCapacity, out numberToOffset);
        mChunkNumber += chunksToMove;
        mOffsetInChunk += numberToOffset;
        if (mOffsetInChunk >= mChunkedArray.ChunkCapacity)
        {
          mOffsetInChunk -= mChunkedArray.ChunkCapacity;
          ++mChunkNumber;
        }
      }
      else
      {
        mOffsetInChunk += toMove;
        if (mOffsetInChunk >= chunkLength)
        {
          mOffsetInChunk -= chunkLength;
          ++mChunkNumber;
        }
      }

      // The last chunk can be shorter than capacity, so an offset past its length is turned into
      // the after-end state.
      if (mChunkNumber == mChunkedArray.ChunkCount - 1
        && mOffsetInChunk >= CurrentArray.Length)
      {
        mOffsetInChunk -= CurrentArray.Length;
        ++mChunkNumber;
      }
    }
    /// <summary>
    /// Moves the cursor forward within the current chunk; the IO adapter calls it with counts
    /// that stay inside the chunk.
    /// </summary>
    public void Advance(int count)
    {
      Move(count);
    }

    /// <summary>
    /// Moves the cursor to the start of the next chunk.
    /// </summary>
    public void MoveToNextArray()
    {
      ++mChunkNumber;
      mOffsetInChunk = 0;
    }

    /// <summary>
    /// Steps one element and rolls to the start of the next chunk at the end of the current array.
    /// </summary>
    public void Increment()
    {
      ++mOffsetInChunk;
      if (mOffsetInChunk >= CurrentArray.Length)
      {
        ++mChunkNumber;
        mOffsetInChunk = 0;
      }
    }

    /// <summary>
    /// Capacity 4, offset 2, count 9: processes chunk 0 at [2,2), then chunk 1 at [0,4), then chunk
    /// 2 at [0,3), and leaves offset 3.
    /// </summary>
    public void ProcessAndIncrement(int count, Processor processor)
    {
      var endChunkOffset = mOffsetInChunk + count;
      var chunkLength = CurrentArray.Length;
      // The span ends strictly inside the chunk, so one call is enough and the chunk stays the
      // same.
      if (endChunkOffset < chunkLength)
      {
        processor(CurrentArray, mOffsetInChunk, count);
        mOffsetInChunk = endChunkOffset;
        return;
      }
      var fullChunkCapacity = mChunkedArray.ChunkCapacity;
      // The span exactly fills the rest of the chunk, so the cursor moves to the start of the next
      // one.
      if (endChunkOffset == chunkLength)
      {//filled end of chunk.
        processor(CurrentArray, mOffsetInChunk, count);
        mOffsetInChunk = 0;
        ++mChunkNumber;
        return;
      }

      //chunk was overflown, next chunk has to be checked
      var copyAmount = chunkLength - mOffsetInChunk;
      processor(CurrentArray, mOffsetInChunk, copyAmount);
      NextChunk();
      count -= copyAmount;

      while (count > fullChunkCapacity)
      {
        processor(CurrentArray, 0, fullChunkCapacity);
        NextChunk();
        count -= fullChunkCapacity;
      }
      if (count > 0)
      {
        processor(CurrentArray, 0, count);
        mOffsetInChunk = count;
      }
    }

    public void GetAndIncrement(T[] destination, int destinationStart, int count)
    {
      // Reading the ArrayGetter property also creates mArrayGetterWrapper on first use, so it must
      // run before the wrapper is passed on.
      ArrayGetter.SetValues(destination, destinationStart);
      ProcessAndIncrement(count, mArrayGetterWrapper);
    }

    public void SetAndIncrement(T[] source, int sourceStart, int count)
    {
      ArraySetter.SetValues(source, sourceStart);
      ProcessAndIncrement(count, mArraySetterWrapper);
    }

    #region Bytes

    /// <summary>
    /// sourceStartInBytes is a byte offset into source, while count is measured in elements of T; a
    /// new setter is built for each call.
    /// </summary>
    public void SetAndIncrementBytes<Td>(Td[] source, int sourceStartInBytes, int count)
      where Td : struct
    {
      var setter = new SizeMultipliedArraySetter<Td>();
      setter.SetValues(source, sourceStartInBytes);
      ProcessAndIncrement(count, setter.Process);
    }

    public void GetAndIncrementBytes<Td>(Td[] destination, int destinationStartInBytes, int count)
      where Td : struct
    {
      var getter = new SizeMultipliedArrayGetter<Td>();
      getter.SetValues(destination, destinationStartInBytes);
      ProcessAndIncrement(count, getter.Process);
    }

    #endregion

    /// <summary>
    /// Passes destination.SetAndIncrement as the processor, so every span of this cursor is written
    /// through the destination's own chunk splitting and both cursors advance by count.
    /// </summary>
    public void GetAndIncrement(ChunkedArrayCursor<T> destination, int count)
    {
      var processor = new Processor(destination.SetAndIncrement);
      ProcessAndIncrement(count, processor);
    }

    public void SetAndIncrement(ChunkedArrayCursor<T> source, int count)
    {
      var processor = new Processor(source.GetAndIncrement);
      ProcessAndIncrement(count, processor);
    }
    #endregion

    /// <summary>
    /// Receives an array, a start index in it and the number of elements to handle.
    /// </summary>
    public delegate void Processor(T[] target, int offset, int count);

    private class ArrayGetterType
    {
      private T[] mTarget;
      private int mTargetStart;
      public void SetValues(T[] target, int targetStart)
      {
        mTarget = target;
        mTargetStart = targetStart;
      }
      public void Process(T[] source, int sourceStart, int count)
      {
        CopyUtilities<T>.Copy(source, sourceStart, mTarget, mTargetStart, count);
        // Advances the target index so that the next chunk span continues where this one ended.
        mTargetStart += count;
      }
    }

    private ArrayGetterType mArrayGetter;
    private Processor mArrayGetterWrapper;

    private class SizeMultipliedArrayGetter<TType> where TType : struct
    {
      private TType[] mTarget;
      private int mTargetStart;
      private int mTargetMultiplier;
      public void SetValues(TType[] target, int targetStart)
      {
        mTarget = target;
        mTargetStart = targetStart;
        // The multiplier is the size of T, the chunk element type, not of TType.
        mTargetMultiplier = CopyUtilities<T>.Sizeof();
      }
      public void Process(T[] source, int sourceStart, int count)
      {
        // If the size is 4, element start 2 and count 3 become byte start 8 and 12 bytes.
        var byteSourceStart = sourceStart * mTargetMultiplier;
        var bytecount = count * mTargetMultiplier;
        CopyUtilities.BufferBlockCopy(source, byteSourceStart, mTarget, mTargetStart, bytecount);
        mTargetStart += bytecount;
      }
    }

    private class ArraySetterType
    {
      private T[] mSource;
      private int mSourceStart;
      public void SetValues(T[] source, int sourceStart)
      {
        mSource = source;
        mSourceStart = sourceStart;
      }
      public void Process(T[] target, int targetStart, int count)
      {
        CopyUtilities<T>.Copy(mSource, mSourceStart, target, targetStart, count);
        // Advances the source index so that the next span reads the elements that follow.
        mSourceStart += count;
      }
    }

    private ArraySetterType mArraySetter;
    private Processor mArraySetterWrapper;

    private class SizeMultipliedArraySetter<TType> where TType : struct
    {
      private TType[] mSource;
      private int mSourceStart;
      private int mSourceMultiplier;
      public void SetValues(TType[] source, int sourceStart)
      {
        mSource = source;
        mSourceStart = sourceStart;
        mSourceMultiplier = CopyUtilities<T>.Sizeof();
      }
      public void Process(T[] target, int targetStart, int count)
      {
        var byteTargetStart = targetStart * mSourceMultiplier;
        var byteCount = count * mSourceMultiplier;
        // The source start is already in bytes, so only the chunk-side start and the count are
        // scaled.
        CopyUtilities.BufferBlockCopy(mSource, mSourceStart, target, byteTargetStart, byteCount);
        mSourceStart += byteCount;
      }
    }

  }
}
