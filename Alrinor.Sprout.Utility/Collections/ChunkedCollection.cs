namespace Alrinor.Sprout.Utility.Collections
{
    using System;

    /// <summary>
    /// A chunked collection with chunks of a chosen size, 256 items by default.
    /// </summary>
    [Serializable]
    public sealed class ChunkedCollection<T> : ChunkedCollectionBase<T>
    {
        private const int DefaultChunkSize = 256;

        public ChunkedCollection()
            : base(DefaultChunkSize)
        {
        }

        public ChunkedCollection(int chunkSize)
            : base(chunkSize)
        {
        }
    }
}
