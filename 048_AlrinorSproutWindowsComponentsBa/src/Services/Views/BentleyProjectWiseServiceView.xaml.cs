/*
 * Debounces password entry for a WPF control: each change replaces the pending update and restarts
 * a one-shot timer, so the data context's Password is set only once typing pauses.
 */
using System;
using System.Security;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
    /// <summary>
    /// Interaction logic for BentleyProjectWiseServiceView.xaml
    /// </summary>
    public partial class BentleyProjectWiseServiceView : UserControl
    {
        readonly Timer timer;

        Action updatePassword;

        public BentleyProjectWiseServiceView()
        {
            this.InitializeComponent();
            // The timer starts disarmed, because an infinite due time (-1 ms) keeps the callback
            // from firing until PasswordChanged schedules it.
            timer = new Timer(UpdatePassword, null, TimeSpan.FromMilliseconds(-1), TimeSpan.FromMilliseconds(-1));
        }

        private void PasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            var dataContext = passwordBox?.DataContext;
            if (dataContext == null)
            {
                return;
            }

            this.updatePassword = () => ((dynamic)dataContext).Password = (SecureString)passwordBox.SecurePassword;
            // An infinite period makes the callback fire once, 0.5 s after the latest keystroke.
            this.timer.Change(TimeSpan.FromSeconds(0.5), TimeSpan.FromMilliseconds(-1));
        }

        void UpdatePassword(object s)
        {
            var d = this.updatePassword;
            if (d == null)
            {
                return;
            }

            d();
        }
    }
}
