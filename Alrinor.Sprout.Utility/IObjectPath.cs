namespace Alrinor.Sprout.Utility
{
    /// <summary>
    /// A way from a root object to an object reachable from it.
    /// </summary>
    public interface IObjectPath
    {
        /// <summary>
        /// The object at the end of the path from the root, or null when the way is broken (a
        /// root of another type or a null on the way).
        /// </summary>
        object TryGetLeaf(object root);
    }
}
