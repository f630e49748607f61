namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// A blocking queue holding at most a set number of items.
    /// </summary>
    public interface IQueueWithLimit<T> where T : class
    {
        void Add(T val);
        void Clear();
        void EndOfData();
        T BlockingRemove();
    }
}
