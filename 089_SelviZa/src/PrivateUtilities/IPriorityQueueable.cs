namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// An element that keeps its own heap position in each PriorityQueue that holds it, so that
    /// the queue can find it again in constant time.
    /// </summary>
    public interface IPriorityQueueable
    {
        int GetPriorityQueueIndex(int queueIdentifier);
        void SetPriorityQueueIndex(int queueIdentifier, int index);
    }
}
