using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Caliburn.Micro;
using NLog;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Tells the user of a failure in an error dialog on the UI thread and writes it to the log.
    /// </summary>
    internal static class InformationNotificationHelper
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public static void ShowErrorMessageNotificationAndLog(string message)
        {
            Logger.Error(message);
            Execute.BeginOnUIThread(() => TaskDialog.ShowError(System.Windows.Application.Current?.MainWindow, string.Empty, message, null, null));
        }
    }
}
