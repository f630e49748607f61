namespace Alrinor.Sprout.Workspace
{
    /// <summary>Texts of <see cref="GlobalCatalog"/>.</summary>
    internal static class GlobalCatalogResources
    {
        /// <summary>The name of the parameter that must not be null or empty.</summary>
        internal const string ID_NULL = "id";
    }
}
