using Alrinor.Sprout.Persistence.Contracts;
using System;

namespace Alrinor.Sprout.Operations.Contracts
{
    /// <summary>
    /// The IOperationHistoryProvider contract allows new operation histories to be constructed.
    /// </summary>
    [CLSCompliant(false)]
    public interface IOperationHistoryProvider
    {
        /// <summary>
        /// Constructs a new operation history that operates on the catalog operation units supplied.
        /// </summary>
        /// <param name="operationUnitProvider">
        /// The provider of catalog operation units the history object should use to operate.
        /// </param>
        /// <returns>A new instance of an IOperationHistory type.</returns>
        IOperationHistory CreateHistory(ICatalogOperationUnitProvider operationUnitProvider);
    }
}
