namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// This is a contract for the global catalogs to be implemented
    /// </summary>
    public interface IGlobalCatalog : IPersistenceCatalog
    {
        #region Properties
        /// <summary>
        /// Gets the id.
        /// </summary>
        string Id { get; }

        #endregion Properties
    }


}
