namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Names of the files that belong to a project catalog's database (see Inventory).
    /// </summary>
    public static class ProjectCatalogConnection
    {
        /// <summary>Suffix of the journal file that the database keeps beside its own file.</summary>
        public const string JournalFileExtension = "-journal";
    }
}
