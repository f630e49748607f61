namespace Alrinor.Sprout.Windows.Notifications
{
    /// <summary>
    /// The window state a shortcut starts its program in.
    /// </summary>
    internal enum ShortcutWindowState
    {
        Normal,
        Maximized,
        Minimized
    }
}
