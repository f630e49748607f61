namespace Alrinor.Sprout.Service.Contracts.Bricsys247
{
    /// <summary>
    /// The kinds of folders that Bricsys 24/7 lists.
    /// </summary>
    public enum FolderType
    {
        None,
        Project,
        Shared,
        PROJECT_ROOT,
        REFERENCES,
        DRAWINGS,
        PHOTOS,
        EXPORTS,
        SAVED_VIEWS,
        SCRIPTS,
        MODELS,
        ARCHIVE,
        LAYOUTS,
        SCENE_IDCATEGORIES,
        SCAN_CONTROL,
        SCAN_REGISTRATION
    }
}
