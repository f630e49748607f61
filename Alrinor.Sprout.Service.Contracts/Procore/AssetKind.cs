namespace Alrinor.Sprout.Service.Contracts.Procore
{
    /// <summary>
    /// The kinds of entries that Procore lists.
    /// </summary>
    public enum AssetKind
    {
        None,
        Company,
        Project,
        Folder,
        File,
        Drawing,
        Image,
        Model
    }
}
