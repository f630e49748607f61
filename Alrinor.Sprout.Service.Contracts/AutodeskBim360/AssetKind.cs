namespace Alrinor.Sprout.Service.Contracts.AutodeskBim360
{
    /// <summary>
    /// The kinds of entries that BIM 360 lists.
    /// </summary>
    public enum AssetKind
    {
        None,
        Hub,
        Project,
        TopFolder,
        Folder,
        FolderItem,
        Item,
        ItemVersion,
        Version,
        RefersTo,
        Mixed
    }
}
