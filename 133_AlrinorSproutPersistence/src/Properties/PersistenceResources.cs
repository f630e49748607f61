namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Messages of this part.
    /// </summary>
    internal static class PersistenceResources
    {
        /// <summary>{0}: the type of the catalog that is not supported.</summary>
        internal const string ErrorNotImplemented_ArgumentException = "Copying to a catalog of type {0} is not implemented.";
    }
}
