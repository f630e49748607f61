using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// A <see cref="IStorageBrowser"/> interface exposes behaviors to git hold of namespaces within storage.
    /// </summary>
    public interface IStorageBrowser : IDisposable
    {
        
        #region Methods

        
        /// <summary>
        /// Combines a parent and child namespace into a single namespace. A parent namespace is a hierarchical namespace that
        /// contains one or more child namespaces.  Each child namespace is essentially a containment context for data within a
        /// <see cref="IProjectCatalog"/>.
        /// </summary>
        /// <param name="parentNamespace">the parent namespace</param>
        /// <param name="childNamespace">the child namespace</param>
        /// <returns>a combined nested containment context of parent and child</returns>
        string CombineNamespaces(string parentNamespace, string childNamespace);

        /// <summary>
        /// Gets a set of child namespaces from the specified parent namespace.
        /// </summary>
        /// <param name="nameSpace">the parent namespace to traverse</param>
        /// <returns>a set of child namespaces consisting of <see cref="IProjectCatalog"/>s</returns>
        IList<string> GetChildNamespaces(string nameSpace);

        #endregion Methods
    }
}
