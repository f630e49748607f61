namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using static Alrinor.Sprout.Branding.Product;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Telemetry;
    using NLog;
    using Alrinor.Sprout.Configuration;

    /// <summary>
    /// An implementation of <see cref="IHelpBrowser"/> that wraps
    /// the external native application provided.
    /// </summary>
    public class HelpBrowserBridge : IHelpBrowser
    {
        /// <summary>
        /// The default logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The currently running help process.
        /// </summary>
        private Process helpProcess;

        /// <summary>
        /// Starts the help browser, or brings it to the front if it is already running, and records
        /// feature usage. Failures are logged and never rethrown to the caller.
        /// </summary>
        public void Open()
        {
            try
            {
                this.StartHelpProcess();
                // Usage is tracked only after the start call returns without throwing.
                TelemetryClient.Instance.TrackFeature(
                    Constants.FeatureUsage,
                    Constants.HelpBrowser);
            }
            catch (System.Exception exception)
            {
                 Logger.Error(exception, Constants.HelpBrowserOpenError);
            }
        }

        /// <summary>
        /// Opens the help browser and records the requested topic in telemetry. Failures are logged
        /// and never rethrown.
        /// </summary>
        public void OpenTopic(string topicId)
        {
            try
            {
                this.StartHelpProcess(topicId);
                TelemetryClient.Instance.TrackFeature(
                    Constants.FeatureUsage,
                    Constants.HelpBrowser,
                    new System.Collections.Generic.Dictionary<string, string> { { Constants.TopicId, topicId } });
            }
            catch (System.Exception exception)
            {
                Logger.Error(exception, Constants.HelpBrowserOpenError);
            }
        }

        /// <summary>
        /// Closes the help browser.
        /// </summary>
        public void Close()
        {
            // Doing nothing when no process is held lets Close be called repeatedly or before any
            // Open.
            if (this.helpProcess != null)
            {
                // This only asks the viewer to close its main window; the process is not killed.
                this.helpProcess.CloseMainWindow();
                this.helpProcess.Dispose();
                // Clearing the field makes the next Open start a new process instead of reusing a
                // disposed one.
                this.helpProcess = null;
            }
        }

        /// <summary>
        /// Lets you bring the process to the front.
        /// </summary>
        /// <param name="hWnd">The Window Handle</param>
        /// <returns>True if the window was brought to the front.</returns>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow", SetLastError = true)]
        [return: MarshalAsAttribute(UnmanagedType.Bool)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Starts the help browser process.
        /// </summary>
        /// <param name="topicId">
        /// The optional help topic to open on start.
        /// </param>
        private void StartHelpProcess(string topicId = null)
        {
            if (this.helpProcess == null)
            {
                // The first call starts the viewer and returns without trying to bring it to the
                // front.
                this.helpProcess = Process.Start(
                    Constants.HelpBrowserExe, Folders.HelpFilePath);
                return;
            }

            // An exited process, or one with no main window yet, has no usable window handle, so a
            // new viewer is started instead.
            if (this.helpProcess.HasExited || this.helpProcess.MainWindowHandle == IntPtr.Zero)
            {
                this.helpProcess.Dispose();
                this.helpProcess = Process.Start(
                Constants.HelpBrowserExe, Folders.HelpFilePath);
                return;
            }

            // This is reached only when the viewer is running and has a non-zero main window
            // handle.
            SetForegroundWindow(this.helpProcess.MainWindowHandle);
        }
    }
}
