namespace Alrinor.Sprout.Windows.Shell
{
    /// <summary>Keys of the shell's entries in the user file system cache.</summary>
    internal static class CacheKeys
    {
        /// <summary>The projects the user saved or opened lately, keyed by project id.</summary>
        public const string RecentProjects = "RecentProjects";
    }
}
