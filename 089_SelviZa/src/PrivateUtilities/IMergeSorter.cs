using System;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// A sorter that takes records in blocks and returns the file of the sorted records.
    /// </summary>
    public interface IMergeSorter : IDisposable
    {
        void Begin();
        void Insert(byte[] records);
        string End();
    }
}
