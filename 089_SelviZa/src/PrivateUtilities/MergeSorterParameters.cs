using System;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
    #region MergeSorterParameters

    /// <summary>
    /// Collection of user-controlled parameters for the merge sorter
    /// </summary>
    public class MergeSorterParameters
    {
        /// <summary>
        /// In memory block size
        /// </summary>
        public int _BlockSize;

        /// <summary>
        /// The number of input blocks to process at one time
        /// </summary>
        public int _BatchSize;

        /// <summary>
        /// The maximum number of output blocks that can be waiting for I/O
        /// </summary>
        public int _MaxQueue;

        /// <summary>
        /// The size of a record
        /// </summary>
        public int _RecordSize;

        /// <summary>
        /// User-specified record comparator
        /// </summary>
        public RecordComparator _Comparator;

        /// <summary>
        /// Base path name to use to generate temporary file names
        /// </summary>
        public String _BaseName;

        /// <summary>
        /// Input block size (records read at one time during sorting)
        /// </summary>
        public int _InputBlockSize;

        /// <summary>
        /// The number of bytes to compare on
        /// </summary>
        public int _ComparisonSize;

        /// <summary>
        /// Counter used to generate distinct temporary file names
        /// </summary>
        private int _Count;

        /// <summary>
        /// Empty constructor   Sets batch size and max queue to defaults.
        /// </summary>
        public MergeSorterParameters()
        {
            // Only batch size and queue length get defaults here; the sizes, comparator and base
            // name stay zero or null, so Validate fails until they are set.
            _BatchSize = 5;
            _MaxQueue = 5;
        }

        /// <summary>
        /// Constructor performs minimal check on sizes to control I/O block size sort block size
        /// </summary>
        /// <param name="recSize">The size of each record</param>
        /// <param name="blockRecords">The sort block size</param>
        /// <param name="inputBlockRecords">The input block size</param>
        /// <param name="baseName">The temporary file base name</param>
        public MergeSorterParameters(RecordComparator comparator, int recSize, int blockRecords, int inputBlockRecords, String baseName)
            : this()
        {
            // Both block sizes are stored in bytes and not in records, so 1000 records of 24 bytes
            // gives 24000.
            _InputBlockSize = inputBlockRecords * recSize;
            _BlockSize = blockRecords * recSize;
            _Comparator = comparator;
            _RecordSize = recSize;
            _BaseName = baseName;
            _ComparisonSize = _RecordSize;
        }

        /// <summary>
        /// Define the sort an input block sizes as the maximum size that fits in a non-LOH object.
        /// </summary>
        /// <param name="recSize">The size of each record</param>
        /// <param name="baseName">The temporary file base name</param>
        public MergeSorterParameters(RecordComparator comparator, int recSize, String baseName)
            : this()
        {
            // The sort block holds as many whole records as fit below the large object heap limit;
            // for 24-byte records, 84968 / 24 = 3540 records, which is 84960 bytes.
            int blockRecords = GCUtilities.SmallObjectMaxByteCount / recSize;
            // The input block does not have this limit, so 100000 records of 24 bytes gives
            // 2,400,000 bytes, which lands on the large object heap.
            int inputBlockRecords = 100000;
            _InputBlockSize = inputBlockRecords * recSize;
            _BlockSize = blockRecords * recSize;
            _Comparator = comparator;
            _RecordSize = recSize;
            _BaseName = baseName;
            _ComparisonSize = _RecordSize;
        }

        /// <summary>
        /// Generate a temporary file name
        /// </summary>
        /// <returns>Temporary file name</returns>
        public String GenerateTempName()
        {
            // Names are made by adding 1, 2, 3 and so on to the base name, with no separator, so
            // "tmp" gives "tmp1" and "tmp2", and "tmp1" can later give "tmp11".
            _Count += 1;
            return _BaseName + _Count;
        }

        /// <summary>
        /// Validate the parameters needed and well formed
        /// </summary>
        /// <remarks>If there is a problem throws IllegalArgumentException</remarks>
        public void Validate()
        {
            // Validate must run before the parameters are used, because the constructors do not
            // check anything.
            if (null == _BaseName)
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.BaseNamesRequired);

            if (null == _Comparator)
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.NeedsComparisonFunction);

            // This check has to come before the modulo checks, because _RecordSize is the divisor
            // there and zero would cause a divide-by-zero.
            if (_RecordSize == 0)
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.RecordSizeZero);

            // Both block sizes must hold a whole number of records
            if (_BlockSize % _RecordSize != 0)
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.IllegalBlockSize);
            // A size of zero passes this check, since 0 % n == 0.
            if (_InputBlockSize % _RecordSize != 0)
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.IllegalInputBlockSize);

            // _ComparisonSize is set equal to the record size by the constructors, so this can
            // only fail when the field is set to zero directly.
            if (_ComparisonSize == 0)
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("_ComparisonSize");
        }
    }

    #endregion
}
