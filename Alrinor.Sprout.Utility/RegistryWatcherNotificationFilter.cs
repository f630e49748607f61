namespace Alrinor.Sprout.Utility
{
    /// <summary>
    /// What a <see cref="RegistryWatcher"/> reports (Win32 REG_NOTIFY_CHANGE_* flags).
    /// </summary>
    public enum RegistryWatcherNotificationFilter
    {
        /// <summary>
        /// A sub-key added or deleted, or a value set or deleted, in the key or below it.
        /// </summary>
        RegistryKeyChange = 0x1 | 0x4
    }
}
