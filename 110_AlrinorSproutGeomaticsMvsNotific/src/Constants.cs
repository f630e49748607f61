using Alrinor.Sprout.Geomatics.Contracts.Mvs;

namespace Alrinor.Sprout.Geomatics.Mvs.Notifications
{
    /// <summary>
    /// Names and values of the notification program.
    /// </summary>
    internal static class Constants
    {
        /// <summary>The application user model id under which toasts are shown.</summary>
        public const string AppId = "Alrinor.Sprout.Geomatics.Mvs.Notifications";

        /// <summary>The host shown in the log when none is set (the local host).</summary>
        public const string Data = "localhost";

        /// <summary>Names the single-instance mutex.</summary>
        public const string InstanceId = "B1E6E0B4-3C55-4F0E-9D4B-6A2F1C8E5D77";

        public const string Job = "job";

        public const string MvsProcessingTaskType = MvsProcessingJobWorkers.Arguments.ProcessingTask;

        public const string PngFileName = "mvs-notification.png";

        /// <summary>Separates host and port as the client factory provider splits them.</summary>
        public const string SchemeSeparator = ":";

        /// <summary>The registry value holding "host|port|user|password".</summary>
        public const string ServiceHost = "ServiceHost";

        public const string ToastActivated = "Toast activated: starting the notification program again.";
    }
}
