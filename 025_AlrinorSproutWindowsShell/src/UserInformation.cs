namespace Alrinor.Sprout.Windows.Shell
{
    /// <summary>Busy job ids the shell shows while it works.</summary>
    internal static class UserInformation
    {
        public const string ProjectSaveAsBusyLockId = "ProjectSaveAs";
    }
}
