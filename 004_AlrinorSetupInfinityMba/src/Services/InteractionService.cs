/*
 * Wraps the running WPF application for the setup UI: moving work onto the dispatcher thread,
 * shutting down, finding the main window handle, starting the installed Infinity executable,
 * picking a folder and showing message boxes. Several members read Application.Current without a
 * null check, so they need a running WPF application. The install folder comes from the injected
 * configuration service.
 */
namespace Alrinor.Setup.Infinity.Mba.Services
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows;
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

    internal class InteractionService : IInteractionService
    {
        private readonly IConfigurationService configurationService;
        
        public InteractionService(IConfigurationService configurationService)
        {
            this.configurationService = configurationService ?? throw new ArgumentNullException(nameof(configurationService));
        }

        public bool DispatchIfNeeded(Action callback)
        {
            // "is false" matches only when a dispatcher exists and the caller is off its thread;
            // with no application or dispatcher the result is null, so the callback is not run and
            // false is returned.
            if (Application.Current?.Dispatcher?.CheckAccess() is false)
            {
                // Invoke blocks until the callback has run on the UI thread; true tells the caller
                // the work is already done there.
                Application.Current.Dispatcher.Invoke(callback);
                return true;
            }

            return false;
        }

        public void ExitApplication(int exitCode = 0)
        {
            Application.Current.Shutdown(exitCode);
        }

        public IntPtr GetMainWindowHandle()
        {
            if (Application.Current is null)
            {
                return IntPtr.Zero;
            }

            if (!Application.Current.Dispatcher.CheckAccess())
            {
                // Calls this method again on the UI thread, because the main window must be read
                // on that thread.
                return Application.Current.Dispatcher.Invoke(this.GetMainWindowHandle);
            }

            if (Application.Current.MainWindow != null)
            {
                // The handle is zero while the window's native window has not yet been created.
                return new System.Windows.Interop.WindowInteropHelper(Application.Current.MainWindow).Handle;
            }

            return IntPtr.Zero;
        }

        public bool LaunchInfinity()
        {
            // Infinity.exe is expected directly in the configured install folder, and that folder
            // also becomes the working directory.
            var programPath = Path.Combine(this.configurationService.InfinityInstallFolder, "Infinity.exe");

            var process = new Process();
            process.StartInfo.FileName = programPath;
            process.StartInfo.WorkingDirectory = this.configurationService.InfinityInstallFolder;

            Logger.Log($"Start Infinity in {programPath}");
            // A missing executable makes Start throw rather than return false.
            return process.Start();
        }

        public string SelectFolder(string context, string preselectedPath)
        {
            var dlg = new System.Windows.Forms.FolderBrowserDialog
            {
                SelectedPath = preselectedPath,
                ShowNewFolderButton = true
            };

            var parent = Application.Current.MainWindow as System.Windows.Forms.IWin32Window;

            if (dlg.ShowDialog(parent) == System.Windows.Forms.DialogResult.OK)
            {
                return dlg.SelectedPath;
            }

            // Cancelling keeps the preselected path, so callers get a path back either way.
            return preselectedPath;
        }

        public MessageBoxResult ShowMessageBox(string text, string caption, MessageBoxButton button, MessageBoxImage image, Display commandDisplay)
        {
            var result = MessageBoxResult.None;

            // Passive, quiet and hidden display modes get no dialog and are reported as OK.
            if (commandDisplay != Display.Full)
            {
                return MessageBoxResult.OK;
            }

            // Invoke waits for the dialog to close, so result is set before it is returned; with
            // no dispatcher the lambda never runs and None is returned.
            Application.Current.Dispatcher?.Invoke(() =>
            {
                if (Application.Current.MainWindow != null)
                {
                    // Passing the main window as owner keeps the box in front of that window.
                    result = MessageBox.Show(Application.Current.MainWindow, text, caption, button, image);
                }
                else
                {
                    result = MessageBox.Show(text, caption, button, image);
                }
            });

            return result;
        }
    }
}
