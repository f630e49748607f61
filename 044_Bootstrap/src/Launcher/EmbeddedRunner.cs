namespace Launcher
{
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Stands in for the runner of the bundled library (an encrypted resource of the original build,
    /// not in this repository): starts the tool that the "RoadRunnerPath" setting names and waits
    /// for it to end.
    /// </summary>
    internal sealed class EmbeddedRunner : IDisposable
    {
        private readonly string toolPath = ConfigurationManager.AppSettings["RoadRunnerPath"];
        private Process process;

        public void Start()
        {
            this.process = Process.Start(new ProcessStartInfo(this.toolPath) { UseShellExecute = false });
            this.process.WaitForExit();
        }

        /// <summary>
        /// Ends the processes of the tool that are still running.
        /// </summary>
        public void KillRelatedProcesses()
        {
            foreach (Process related in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(this.toolPath)))
            {
                using (related)
                {
                    if (!related.HasExited)
                    {
                        related.Kill();
                    }
                }
            }
        }

        public void Dispose()
        {
            this.process?.Dispose();
        }
    }
}
