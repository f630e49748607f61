using System.Windows;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Notifications.Legacy
{
    /// <summary>
    /// One toast window: a click on it activates the toast, its close button dismisses it.
    /// </summary>
    internal partial class LegacyToastView : Window
    {
        public LegacyToastView()
        {
            InitializeComponent();
            MaxHeight = LegacyToastManager.ToastMaxHeight;
        }

        private void OnActivated(object sender, MouseButtonEventArgs e)
        {
            Close(ToastResult.Activated);
        }

        private void OnDismissed(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            Close(ToastResult.UserCanceled);
        }

        private void Close(ToastResult result)
        {
            ((LegacyToastViewModel)DataContext).Result = result;
            Close();
        }
    }
}
