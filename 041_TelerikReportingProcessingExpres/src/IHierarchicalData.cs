using System.Collections.Generic;

namespace Telerik.Reporting.Processing.Expressions
{
    /// <summary>
    /// Represents an iterable interface to the hierarchical data set.
    /// </summary>
    internal interface IHierarchicalData
    {
        /// <summary>
        /// Gets the whole tree of predecessors to the current one.
        /// </summary>
        /// <value>An <see cref="IEnumerable{IHierarchicalData}"/> instance that contains the ancestors.</value>
        IEnumerable<IHierarchicalData> Ancestors { get; }

        /// <summary>
        /// Gets the name of the report item matching this current.
        /// </summary>
        string Name { get; }
    }
}
