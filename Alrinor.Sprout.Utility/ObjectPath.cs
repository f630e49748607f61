/*
 * Turns a lambda that reads a member chain into an IObjectPath whose TryGetLeaf gives the object
 * reached from a root, or null. The path does not fail when the root has the wrong type or a link
 * in the chain is null.
 */
namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Linq.Expressions;

    /// <summary>
    /// Paths from a root to the object that a member access expression reads.
    /// </summary>
    public static class ObjectPath
    {
        /// <summary>
        /// The empty path: the leaf is the root itself.
        /// </summary>
        public static readonly IObjectPath Self = new DelegatePath(root => root);

        public static IObjectPath Create<TRoot, TLeaf>(Expression<Func<TRoot, TLeaf>> path)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }

            // Compiled once per path. The path object only wraps it, so the same path can be used
            // for many roots.
            var getter = path.Compile();
            return new DelegatePath(root =>
            {
                // A null root also fails this type test, so it gives null without calling the
                // getter.
                if (!(root is TRoot typedRoot))
                {
                    return null;
                }

                try
                {
                    return getter(typedRoot);
                }
                catch (NullReferenceException)
                {
                    // Only NullReferenceException is mapped to null, for example r => r.A.B when A
                    // is null. Any other exception from a getter in the chain reaches the caller
                    // of TryGetLeaf.
                    return null;
                }
            });
        }

        /// <summary>
        /// Adapts a plain object-to-object delegate to IObjectPath; both Self and Create are built
        /// on it.
        /// </summary>
        private sealed class DelegatePath : IObjectPath
        {
            private readonly Func<object, object> getLeaf;

            public DelegatePath(Func<object, object> getLeaf)
            {
                this.getLeaf = getLeaf;
            }

            public object TryGetLeaf(object root)
            {
                return this.getLeaf(root);
            }
        }
    }
}
