using Alrinor.Sprout.Operations.Contracts;

namespace Alrinor.Sprout.Operations
{
  /// <summary>
  /// Provides new instances of operation factories.
  /// </summary>
  internal sealed class OperationFactoryProvider : IOperationFactoryProvider
  {
    /// <summary>
    /// Returns the shared Operation.Factory rather than building a new factory per call.
    /// </summary>
    public IOperationFactory CreateFactory() { return Operation.Factory; }
  }
}
