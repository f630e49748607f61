using System;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Implementation of a compound priority value for requests.
    /// Operation is performed on requests supplied to the queue. These requests
    /// are supplied with request priorities for their downloading.
    /// </summary>
    /// <remarks>
    /// For instance FXLAS supplies requests to the queue. These requests come with
    /// different levels of priority, such as the ROAM-IN priority level, the WAVELET_TYPE
    /// the BLOCK_LEVEL and the CHUNK_LEVEL.
    /// </remarks>
    public class RequestPriority : IComparable<RequestPriority>, IComparable
    {
        private int blockGlobalLevel;

        private int chunkLevel;

        private double benefit;

        static RequestPriority maxPriorityValue;

        static RequestPriority minPriorityValue;

        /// <summary>
        /// Creates a queue priority using the specified values.
        /// </summary>
        public RequestPriority(int blockGlobalLevel, int chunkLevel, double benefit)
        {
            this.blockGlobalLevel = blockGlobalLevel;
            this.chunkLevel = chunkLevel;
            this.benefit = benefit;
        }

        /// <summary>
        /// Creates a queue priority using the specified values for a non iterated request
        /// </summary>
        public RequestPriority(int blockGlobalLevel, double benefit)
        {
            this.blockGlobalLevel = blockGlobalLevel;
            this.chunkLevel = 0;
            this.benefit = benefit;
        }

        /// <summary>
        /// Clone a queue priority
        /// </summary>
        /// <param name="other">Request queue priority</param>
        public RequestPriority(RequestPriority other)
        {
            this.blockGlobalLevel = other.blockGlobalLevel;
            this.chunkLevel = other.chunkLevel;
            this.benefit = other.benefit;
        }

        /// <summary>
        /// Gets an object that represents the highest possible priority level (request the sooner).
        /// </summary>
        public static RequestPriority MaxPriority
        {
            get { return maxPriorityValue; }
        }

        /// <summary>
        /// Gets an object that represents te lowest possible priority level (request the later).
        /// </summary>
        public static RequestPriority MinPriority
        {
            get { return minPriorityValue; }
        }

        /// <summary>
        /// Gets the block level for this priority.
        /// </summary>
        public int BlockLevel
        {
            get { return blockGlobalLevel; }
        }

        /// <summary>
        /// Gets the chunk level for this priority.
        /// </summary>
        public int Chunk
        {
            get { return chunkLevel; }
        }

        /// <summary>
        /// Gets the benefit for this priority.
        /// </summary>
        public double Benefit
        {
            get { return benefit; }
        }

        /// <summary>
        /// See the CompareTo method of the IComparable interface
        /// </summary>
        public int CompareTo(object obj)
        {
            // A comparison with a non-RequestPriority object throws instead of returning a result.
            if (obj is RequestPriority)
                return this.CompareTo(obj as RequestPriority);
            throw SyroNo<System.InvalidCastException>.ConstructFromResource(StringTable.InvalidPriorityType);
        }

        /// <summary>
        /// See the equals method.
        /// </summary>
        public override bool Equals(object other)
        {
            if (Object.ReferenceEquals(this, other))
                return true;
            // Unlike the usual Equals contract, a null or foreign type throws instead of returning
            // false.
            if (!(other is RequestPriority))
                throw SyroNo<SelviZa.Exceptions.InvalidCastException>.ConstructFromResource(StringTable.InvalidPriorityType);
            RequestPriority t = other as RequestPriority;
            return ((this.BlockLevel == t.BlockLevel) && (this.Chunk == t.Chunk) && (this.Benefit == t.Benefit));
        }

        /// <summary>
        /// Return the hash code for this priority.
        /// </summary>
        public override int GetHashCode()
        {
            // Equal priorities give the same hash, since (int)benefit truncates and equal doubles
            // truncate the same way.
            return blockGlobalLevel + chunkLevel + (int)benefit;
        }

        /// <summary>
        /// See the CompareTo method of the IComparable interface
        /// </summary>
        /// <param name="other">
        /// Other priority to compare against.
        /// </param>
        public int CompareTo(RequestPriority other)
        {
            // Order by block level first, then chunk level, then benefit.
            if (this.BlockLevel == other.BlockLevel)
            {
                if (this.Chunk == other.Chunk)
                {
                    if (this.Benefit == other.Benefit)
                        return 0;
                    else
                        if (this.Benefit < other.Benefit)
                            return -1;
                        else
                            return 1;
                }
                else
                    if (this.Chunk < other.Chunk)
                        return 1;
                    else
                        // The HEAP root needs to be the lowest value based on our comparison
                        return -1;
            }
            else
                if (this.BlockLevel < other.BlockLevel)
                    return 1;
                else
                    // The HEAP root needs to be the lowest value based on our comparison
                    return -1;
        }

        static RequestPriority()
        {
            // Block and chunk level 0 with maximal benefit, and int.MaxValue levels with minimal
            // benefit, are the extremes of that mixed ordering.
            maxPriorityValue = new RequestPriority(0, 0, double.MaxValue);
            minPriorityValue = new RequestPriority(int.MaxValue,
                int.MaxValue, double.MinValue);
        }
    }
}
