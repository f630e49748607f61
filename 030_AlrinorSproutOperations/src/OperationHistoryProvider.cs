/*
 * Supplies a new OperationHistory bound to the given operation-unit provider on each CreateHistory
 * call.
 */
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Operations.Contracts;

namespace Alrinor.Sprout.Operations
{
	internal sealed class OperationHistoryProvider : IOperationHistoryProvider
	{
		public IOperationHistory CreateHistory(ICatalogOperationUnitProvider operationUnitProvider)
		{
			return new OperationHistory(operationUnitProvider);
		}
	}
}
