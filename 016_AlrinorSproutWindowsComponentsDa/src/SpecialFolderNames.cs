namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// Names of the virtual folders of the folder tree.
    /// </summary>
    internal static class SpecialFolderNames
    {
        public const string DesktopFolderName = "Desktop";
    }
}
