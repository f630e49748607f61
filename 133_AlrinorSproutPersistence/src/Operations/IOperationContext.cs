using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Persistence.Operations
{
    /// <summary>
    /// The context an operation acts upon.
    /// </summary>
    public interface IOperationContext
    {
        /// <summary>
        /// Gets the entity affected by the operation.
        /// </summary>
        IEntity Entity { get; }

        /// <summary>
        /// Gets the properties modified by the operation.
        /// </summary>
        IList<ModifiedProperty> ModifiedProperties { get; }
    }
}
