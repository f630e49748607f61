namespace Alrinor.Sprout.Service.Contracts.Bricsys247
{
    /// <summary>
    /// The kinds of entries that Bricsys 24/7 lists.
    /// </summary>
    public enum ItemType
    {
        None,
        Project,
        Folder,
        Document,
        File,
        Object
    }
}
