using Alrinor.Sprout.Persistence.Cache;

namespace Alrinor.Sprout.Persistence.Operations
{
    /// <summary>
    /// An operation that can be executed, undone and redone.
    /// </summary>
    public interface IOperation
    {
        /// <summary>
        /// Gets a value indicating whether the operation can be redone.
        /// </summary>
        bool CanRedo { get; }

        /// <summary>
        /// Gets a value indicating whether the operation can be undone.
        /// </summary>
        bool CanUndo { get; }

        /// <summary>
        /// Gets the context of the operation.
        /// </summary>
        IOperationContext Context { get; }

        /// <summary>
        /// Gets the query cache used by the operation.
        /// </summary>
        QueryCache QueryCache { get; }
    }
}
