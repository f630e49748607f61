using System;
using System.Diagnostics;
using System.IO;
using NLog;

namespace Alrinor.Sprout.Operations.Mvs
{
    /// <summary>
    /// The MVS host program on this machine (Alrinor.Sprout.Geomatics.Mvs.Host.exe beside the application), which serves
    /// the job and asset services that MVS operations connect to when the host settings name a local address.
    /// </summary>
    internal static class MvsProcessingHost
    {
        private const string HostName = "Alrinor.Sprout.Geomatics.Mvs.Host";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private static readonly object Sync = new object();

        /// <summary>
        /// Starts the host program unless it runs already; without the program beside the application nothing is started.
        /// </summary>
        internal static void StartIfRequired()
        {
            lock (Sync)
            {
                if (Process.GetProcessesByName(HostName).Length > 0)
                {
                    return;
                }

                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HostName + ".exe");
                if (!File.Exists(path))
                {
                    Logger.Warn("The MVS host {0} is not installed.", path);
                    return;
                }

                Process.Start(new ProcessStartInfo(path) { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(path) });
            }
        }
    }
}
