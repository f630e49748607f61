namespace Alrinor.Sprout.Persistence.Operations
{
    /// <summary>
    /// Provides operation factories.
    /// </summary>
    public interface IOperationFactoryProvider
    {
        /// <summary>
        /// Creates a new operation factory.
        /// </summary>
        IOperationFactory CreateFactory();
    }
}
