namespace Alrinor.Common
{
    /// <summary>
    /// An item that can copy all properties from another item of its type.
    /// </summary>
    public interface IAssignable<T>
    {
        /// <summary>
        /// Copies all properties from the given item to itself; false when there is nothing to copy.
        /// </summary>
        bool Assign(T other);
    }
}
