/*
 * Routes a file picker's user-feedback requests to task dialogs and writes the user's answer back
 * into the event args, so the picker can go on or stop based on it.
 */
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls.TaskDialog
{
    public static class FeedbackProvider
    {
        public static void AttachFeedback(this FilePicker picker)
        {
            picker.PreviewFeedback += (s, a) =>
            {
                // Dialogs are owned by the nearest Window above the picker's window, or by the
                // application's main window when there is none.
                var window = picker.Window.ParentOfType<System.Windows.Window>() ?? System.Windows.Application.Current.MainWindow;
                OnFeedback(window, a);
            };
        }

        public static void OnFeedback(System.Windows.Window window, UserFeedbackEventArgs e)
        {
            switch (e.Kind)
            {
                case UserFeedbackKind.AskForDelete:
                case UserFeedbackKind.AskForOverwrite:
                    // Only a Yes answer gives true; any other result, such as No or closing the
                    // dialog, gives false.
                    e.Result = TaskDialog.ShowQuestion(window, string.Empty, e.Message, null) == TaskDialogResult.Yes;
                    break;
                case UserFeedbackKind.Warning:
                    e.Result = TaskDialog.ShowWarning(window, string.Empty, e.Message, null) == TaskDialogResult.Ok;
                    break;
                case UserFeedbackKind.Error:
                    // Both error kinds always set Result to true whatever the dialog returns, and
                    // kinds not listed here leave Result unchanged.
                    TaskDialog.ShowError(window, string.Empty, e.Message, null);
                    e.Result = true;
                    break;
                case UserFeedbackKind.ErrorWithoutException:
                    TaskDialog.ShowError(window, string.Empty, e.Message, null);
                    e.Result = true;
                    break;
            }
        }
    }
}
