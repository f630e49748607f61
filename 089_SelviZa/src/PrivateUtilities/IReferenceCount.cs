namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// An object that counts the handles held on it.
    /// </summary>
    public interface IReferenceCount
    {
        int ReferenceCount { get; }
        void Reference();
        void Dereference();
    }
}
