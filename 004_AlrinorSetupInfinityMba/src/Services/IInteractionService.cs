using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Windows;

namespace Alrinor.Setup.Infinity.Mba.Services
{
    /// <summary>
    /// Contains methods that can be called from the Bootstrapper. Specifically useful for showing messages
    /// to the user in a way that is properly handled based on the Display mode.
    /// </summary>
    public interface IInteractionService
    {
        /// <summary>
        /// Runs the callback on the UI thread; the result tells whether it had to be dispatched.
        /// </summary>
        bool DispatchIfNeeded(Action callback);

        void ExitApplication(int exitCode = 0);

        IntPtr GetMainWindowHandle();

        bool LaunchInfinity();

        string SelectFolder(string context, string preselectedPath);

        /// <summary>
        /// The commandDisplay argument lets a silent or passive run avoid showing a dialog.
        /// </summary>
        MessageBoxResult ShowMessageBox(string text, string caption, MessageBoxButton button, MessageBoxImage image, Display commandDisplay);
    }
}
