namespace Alrinor.Sprout.Persistence.KeyValue
{
    using Alrinor.Sprout.Persistence.Contracts;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Implementation of the <see cref="IStorageBrowser"/> interface
    /// using Cyvovan 4.x APIs.
    /// </summary>
    public sealed class StorageBrowser : IStorageBrowser, IDisposable
    {
        private readonly Cyvovan.Persistence.EntityManagerFactory emf;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageBrowser"/> class.
        /// </summary>
        /// <param name="connectionString">Specifies a connection string (required).</param>
        public StorageBrowser(string connectionString)
        {
            if (connectionString == null)
            {
                throw new ArgumentNullException(nameof(connectionString));
            }

            // The factory is created eagerly, so an invalid connection string fails in the
            // constructor rather than on first use.
            this.emf = Cyvovan.Persistence.EntityManagerFactory.CreateEntityManagerFactory(connectionString);
        }

        /// <summary>
        /// Combined the specified parent and child namespaces.
        /// </summary>
        /// <param name="parentNamespace">Specifies the parent namespace (required).</param>
        /// <param name="childNamespace">Specifies the child namespace (required).</param>
        /// <returns>Returns the combined namespace.</returns>
        /// <exception cref="ArgumentNullException">If any parameter is <c>null</c>.</exception>
        public string CombineNamespaces(string parentNamespace, string childNamespace)
        {
            this.ThrowIfDisposed();
            if (childNamespace == null)
            {
                throw new ArgumentNullException(nameof(childNamespace));
            }

            if (parentNamespace == null)
            {
                throw new ArgumentNullException(nameof(parentNamespace));
            }

            string @namespace = parentNamespace;
            // Ordinal comparison avoids culture rules; a parent such as "a" or "a/" combined with
            // "b" both give "a/b".
            if (!@namespace.EndsWith("/", StringComparison.Ordinal))
            {
                @namespace += "/";
            }

            // The child is appended as given, so a child that starts with "/" yields a doubled
            // separator.
            @namespace += childNamespace;
            return @namespace;
        }

        /// <summary>
        /// Releases resources held by the instance.
        /// </summary>
        public void Dispose()
        {
            // The disposed flag is set only when a factory exists; calling Dispose twice disposes
            // the factory twice.
            if (this.emf != null)
            {
                this.emf.Dispose();
                this.disposed = true;
            }
        }

        /// <summary>
        /// Gets the child namespace of a specific namespace.
        /// </summary>
        /// <param name="nameSpace">Defines the namespace (required).</param>
        /// <returns>Returns the sub-namespace.</returns>
        /// <exception cref="ArgumentNullException">If any parameter is <c>null</c>.</exception>
        public IEnumerable<string> GetChildNamespaces(string nameSpace)
        {
            this.ThrowIfDisposed();
            if (nameSpace == null)
            {
                throw new ArgumentNullException(nameof(nameSpace));
            }

            // A missing namespace yields an empty sequence instead of an exception.
            if (!this.emf.RootNamespace.NamespaceExists(nameSpace))
            {
                return Enumerable.Empty<string>();
            }

            using (Cyvovan.INamespace @namespace = this.emf.RootNamespace.OpenNamespace(nameSpace))
            {
                // The collection is returned from inside the using block, so it is read before the
                // namespace is disposed on return.
                return @namespace.Namespaces;
            }
        }

        private void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().ToString());
            }
        }
    }
}
