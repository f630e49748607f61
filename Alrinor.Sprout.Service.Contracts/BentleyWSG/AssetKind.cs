namespace Alrinor.Sprout.Service.Contracts.BentleyWSG
{
    /// <summary>
    /// The kinds of entries that a ProjectWise web services gateway lists.
    /// </summary>
    public enum AssetKind
    {
        None,
        Repository,
        Project,
        Folder,
        Document,
        File,
        Model
    }
}
