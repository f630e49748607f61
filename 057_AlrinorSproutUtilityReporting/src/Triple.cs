namespace Alrinor.Sprout.Utility.Reporting
{
    /// <summary>
    /// Triple.
    /// </summary>
    public struct Triple
    {
        /// <summary>
        /// Item 1.
        /// </summary>
        public readonly object Item1;

        /// <summary>
        /// Item 2.
        /// </summary>
        public readonly object Item2;

        /// <summary>
        /// Item 3.
        /// </summary>
        public readonly object Item3;

        /// <summary>
        /// Initializes a new instance of the <see cref="Triple" /> struct.
        /// </summary>
        /// <param name="item1">Item 1.</param>
        /// <param name="item2">Item 2.</param>
        /// <param name="item3">Item 3.</param>
        public Triple(object item1, object item2, object item3)
        {
            // The fields are readonly, so the three values are fixed once the constructor ends. A
            // default Triple holds null in all three items.
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
        }
    }
}
