using System;
using System.IO;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities.Progress;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Performs a merge sort.  Records are collected in blocks; each block is sorted, stripped of duplicates and
    /// written to a temporary file, and the files are merged when sorting ends.
    /// </summary>
    public class MergeSorter : IMergeSorter
    {
        #region Private fields
        private readonly MergeSorterParameters m_parms = new MergeSorterParameters();
        private MultiwayTreeMerger m_nWaySorter;
        private byte[] m_buffer;
        private int m_bufferCount;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the instance of <see cref="MergeSorterParameters"/> that is used to control how the sorter works
        /// </summary>
        public MergeSorterParameters Parameters
        {
            get
            {
                return m_parms;
            }
        }
		#endregion

		#region Debug Parms
        /// <summary>
        /// Process-wide settings shared by all instances. _Validate turns on order checks after
        /// each sort and duplicate removal, and _CreateFileMode sets how temporary files are
        /// opened.
        /// </summary>
        public static class DebugParams
        {
            static DebugParams()
            {
                _Validate = false;
                _CreateFileMode = FileMode.Create;
            }
            public static bool _Validate;
            public static FileMode _CreateFileMode;
        }
        #endregion

        /// <summary>
        /// Constructs an instance of <see cref="MergeSorter"/> that is initialized with parms
        /// </summary>
        /// <param name="parms">The instance of <see cref="MergeSorterParameters"/> used to construct the instance</param>
        public MergeSorter(MergeSorterParameters parms)
        {
            // Replaces the default-created parameters with the caller's instance.
            m_parms = parms;
		}
		/// <summary>
		/// Constructs an instance of <see cref="MergeSorter"/> that is initialized with a new instance of <see cref="MergeSorterParameters"/>
		/// </summary>
		public MergeSorter()
		{}
        /// <summary>
        /// Sets the instance to begin sorting a file
        /// </summary>
        /// <exception cref="LGException">thrown when the MergeSorterArguments instance is NULL or not valid</exception>
        public void Begin()
        {
            Begin(-1);
        }

        /// <summary>
        /// Sets the instance to begin sorting a stream
        /// </summary>
        /// <param name="maxRecords">The maximum number of records that can be sorted</param>
        /// <exception cref="LGException">thrown when the MergeSorterArguments instance is NULL or not valid</exception>
        public void Begin(long maxRecords)
        {
            m_parms.Validate();
			m_buffer = new byte[m_parms._InputBlockSize];
            m_bufferCount = 0;
            // Begin must run before Insert. It validates the parameters and starts a fresh buffer
            // and merger, so calling it again discards any unflushed records.
            m_nWaySorter = new MultiwayTreeMerger(this, m_parms);
        }


        #region Validation
        private class SortVerifier
        {
            private readonly byte[] m_buffer;
            private readonly int m_recordSize;
            private readonly RecordComparator m_comparator;
            public SortVerifier(byte[] lpBuffer, int recordSize, RecordComparator comparator)
            {
                m_recordSize = recordSize;
                m_buffer = lpBuffer;
                m_comparator = comparator;
            }
            public int Compare(int index1, int index2)
            {
                // The comparator's result is narrowed to int. Callers use only its sign or zero.
                return (int)m_comparator(m_buffer, m_recordSize * index1, m_buffer, m_recordSize * index2);
            }
            public void Copy(int a, int b)
            {
                Array.Copy(m_buffer, m_recordSize * b, m_buffer, m_recordSize * a, m_recordSize);
            }
        }
        private static void VerifyNoDupes(SortVerifier sort, int recordCount)
        {
            int i = 0;
            while (i < recordCount)
            {
                // Requires strictly ascending order, since equal neighbours should be gone.
                // recordCount is the last index compared with its successor.
                if (sort.Compare(i, i + 1) >= 0)
                {
                    throw SyroNo<LGException>.ConstructFromResource(StringTable.SortNoDupesVerifyFailed);
                }
                i++;
            }
        }
        private static void Verify(SortVerifier sort, int recordCount)
        {
            int i = 0;
            while (i < recordCount)
            {
                if (sort.Compare(i, i + 1) > 0)
                {
                    throw SyroNo<LGException>.ConstructFromResource(StringTable.SortVerifyFailed);
                }
                i++;
            }
        }
        /// <summary>
        /// nRecordSize is a byte count. The first of each run of equal records is kept and
        /// compacted in place, and the byte count of the survivors is returned. For example, with
        /// 8-byte records keyed 1,1,2,2,3, 40 bytes become 24.
        /// </summary>
        internal int RemoveDuplicates(byte[] lpRecords, int nRecordSize)
        {
            SortVerifier sort = new SortVerifier(lpRecords, m_parms._RecordSize, m_parms._Comparator);
            int next = 1;
            int last = 0;
            int records = nRecordSize / m_parms._RecordSize;
            while (next < records)
            {
                if (sort.Compare(last, next) != 0)
                {
                    last++;
                    if (last != next)
                        sort.Copy(last, next);
                }
                next++;
            }
            if (DebugParams._Validate)
                VerifyNoDupes(sort, last);
            // Even with zero records this returns one record's size. Flush only calls it with a
            // non-empty buffer.
            return (last + 1) * m_parms._RecordSize;
        }
        #endregion

        internal void Sort(byte[] lpRecords, int nRecordSize)
        {
            // The record count is the byte count divided by the record size.
            SortUtilities.Qsort(lpRecords, 0, nRecordSize / m_parms._RecordSize, m_parms._RecordSize, m_parms._ComparisonSize);
            SortVerifier sort = new SortVerifier(lpRecords, m_parms._RecordSize, m_parms._Comparator);
            if (DebugParams._Validate)
                Verify(sort, nRecordSize / m_parms._RecordSize - 1);
        }
        /// <summary>
        /// Inserts records of one Byte into the stream to be sorted.
        /// </summary>
        /// <param name="records">array of Byte containing the records to be sorted</param>
        public void Insert(byte[] records)
        {
            Insert(records, 0);
        }
        /// <summary>
        /// Inserts records of one Byte into the stream to be sorted.
        /// </summary>
        /// <param name="records">array of Byte containing the records to be sorted</param>
        /// <param name="bufferOffset">int representing offset within the buffer of records to begin insertion</param>
        public void Insert(byte[] records, int bufferOffset)
        {
            Insert(records, bufferOffset, records.Length - bufferOffset);
        }
        /// <summary>
        /// Inserts records of one Byte into the stream to be sorted.
        /// </summary>
        /// <param name="records">array of Byte containing the records to be sorted</param>
        /// <param name="bufferOffset">int representing offset within the buffer of records to begin insertion</param>
        /// <param name="records_write_bytes">number of bytes of the buffer to be used in insertion</param>
        public void Insert(byte[] records, int bufferOffset, int records_write_bytes)
        {
            // Each call must hold whole records. A partial record is rejected before anything is
            // copied.
            if ((records_write_bytes % m_parms._RecordSize) != 0)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InputRecordSizeMismatch);
            }
            int availableBufferCount = m_buffer.Length - m_bufferCount;
            // For example, a 100-byte block with 60 bytes used and 80 inserted takes 40, flushes,
            // and the recursive call inserts the remaining 40.
            int fit = Math.Min(availableBufferCount, records_write_bytes);
            Array.Copy(records, bufferOffset, m_buffer, m_bufferCount, fit);
            m_bufferCount += fit;
            if (m_bufferCount == m_buffer.Length)
                Flush(m_bufferCount);
            if (fit < records_write_bytes)
                Insert(records, bufferOffset + fit, records_write_bytes - fit);
		}

		private void Flush(int bytesToFlush)
		{
            // Pre-flush
            if (_FlushDelegate != null)
                _FlushDelegate.Preflush(m_buffer, bytesToFlush);

            // Sorting must come first, because duplicate removal only compares neighbouring
            // records.
            Sort(m_buffer, bytesToFlush);
            int chunkSize = RemoveDuplicates(m_buffer, bytesToFlush);

            // Post-flush
            if (_FlushDelegate != null)
                _FlushDelegate.Postflush(m_buffer, chunkSize);

            string tempName = m_parms.GenerateTempName();
            // The file is closed before its name is handed to the merger.
            using (BinaryWriter binaryWriter = new BinaryWriter(new FileStream(tempName, DebugParams._CreateFileMode)))
            {
                binaryWriter.Write(m_buffer, 0, chunkSize);
            }
            m_nWaySorter.Add(tempName, chunkSize / m_parms._RecordSize, 0, null);
            // The count is reset only after the file is written, so an earlier exception leaves
            // the buffered records counted.
            m_bufferCount = 0;
        }

        /// <summary>
        /// Completes the sorting and returns a String containing the record file.
        /// </summary>
        /// <returns>String containing the filename of the sorted records.</returns>
        public string End()
        {
            return End(null);
        }

        /// <summary>
        /// Completes the sorting and returns a String containing the record file.
        /// </summary>
        /// <param name="progressMonitor">
        /// An <see cref="IAlgorithmProgress"/> instance that is used to display progress as the algorithm executes
        /// </param>
        /// <returns>String containing the file name of the sorted records.</returns>
        public string End(IAlgorithmProgress progressMonitor)
        {
            // Writes the last, partly filled block before merging.
            if (m_buffer != null && m_bufferCount > 0)
                Flush(m_bufferCount);
            return m_nWaySorter.Finish(progressMonitor);
        }
        #region Parameters
        /// <summary>
        /// Callbacks invoked before and after a buffer of records is flushed
        /// </summary>
        public interface IFlushDelegate
        {
            void Preflush(byte[] buf, int bufSize);
            void Postflush(byte[] buf, int bufSize);
        }
        /// <summary>
        /// Callback invoked after two files have been merged
        /// </summary>
        public interface IMergeDelegate
        {
            void Postmerge(string infile1, string infile2, string outfile);
        }
        /// <summary>
        /// Null for none.
        /// </summary>
        public MergeSorter.IFlushDelegate _FlushDelegate;
        /// <summary>
        /// Null for none.
        /// </summary>
        public MergeSorter.IMergeDelegate _MergeDelegate;
        #endregion


        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="MergeSorter"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the merger is disposed. The field is then nulled, so a second call does
            // nothing.
            if (disposing && m_nWaySorter != null)
            {
                m_nWaySorter.Dispose();
                m_nWaySorter = null;
            }
        }

        #endregion
    }
}
