namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Supported notification kinds
    /// </summary>
    public enum NotificationKind
    {
        /// <summary>
        /// No notification kind
        /// </summary>
        None,

        /// <summary>
        /// Notification kind <see cref="Info"/>.
        /// </summary>
        Info,

        /// <summary>
        /// Notification kind <see cref="Warning"/>.
        /// </summary>
        Warning,

        /// <summary>
        /// Notification kind <see cref="Error"/>.
        /// </summary>
        Error,

        /// <summary>
        /// Notification kind <see cref="Processed"/>.
        /// </summary>
        Processed,

        /// <summary>
        /// Notification kind <see cref="Conflict"/>.
        /// </summary>
        Conflict,
    }
}
