using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
    public abstract partial class Assembly
    {
        /// <summary>
        /// Asks the user whether the manager's unsaved edits may be dropped; true when they may.
        /// </summary>
        internal static bool ConfirmDiscardChanges()
        {
            return MessageBox.Show(
                Properties.Resources.InfrastructureManagerFeedbackSource_Warning_ChangesLost_OkToContinue,
                Properties.Resources.Infrastructure_Manager_Title,
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning) == MessageBoxResult.Yes;
        }
    }
}
