using System;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Utility class for garbage collection -- cleaning up memeory.
    /// </summary>
    public static class GCUtilities
    {
        /// <summary>
        /// Gets the maximum size in bytes of an object that stays off the large object heap.
        /// </summary>
        public static int SmallObjectMaxByteCount
        {
            // With 85000 - 32 = 84968 bytes, a byte array of this length stays below the large
            // object heap limit even with an assumed 32 bytes of header.
            get { return 85000 - 32; } // -32  Pretend there is a 32 byte overhead for a long array (LOH size is 85000)
        }

        /// <summary>
        /// Garbage collection does not run instantaneously.  The amount of time
        /// before GC runs can vary based on different versions of the CLR.  This
        /// function forces the GC to be run.
        /// </summary>
        /// <param name="waitForFinalizers">Indicates whether we will wait for
        /// pending finalizers before collecting</param>
        public static void ForceGC(bool waitForFinalizers)
        {
			// MaxGeneration + 1 is higher than any generation, and Collect treats it as a full
			// collection of every generation.
			System.GC.Collect(System.GC.MaxGeneration + 1);
			if (waitForFinalizers)
			{
				// Finalizers that run during the wait can release objects, and only the second
				// collection reclaims them.
				System.GC.WaitForPendingFinalizers();
				System.GC.Collect(System.GC.MaxGeneration + 1);
			}
        }
    }
}
