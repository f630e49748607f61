namespace Alrinor.Sprout.Persistence.Operations
{
    /// <summary>
    /// Provides operation histories.
    /// </summary>
    public interface IOperationHistoryProvider
    {
        /// <summary>
        /// Creates an operation history for the given persistence catalog.
        /// </summary>
        IOperationHistory CreateHistory(IPersistenceCatalog persistenceCatalog);
    }
}
