/*
 * Debounces password edits in a PasswordBox and writes its SecurePassword to MapService.Password
 * on the data context, which is looked up at runtime through dynamic. Each change replaces the
 * stored write and restarts a one-shot timer. The callback performs only the most recent write,
 * 500 ms after the last edit.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
    /// <summary>
    /// Interaction logic for EditMapServiceDialog.xaml
    /// </summary>
    public partial class EditMapServiceView : UserControl
    {
        #region Private members

        private readonly Timer timer;
        private Action updatePassword;

        #endregion

        #region Constructor
        public EditMapServiceView()
        {
            this.InitializeComponent();
            // The timer is created disabled, with -1 ms due time and period, and
            // ServicePasswordChanged arms it.
            this.timer = new Timer(this.TimerTickAction, null, TimeSpan.FromMilliseconds(-1), TimeSpan.FromMilliseconds(-1));
        }
        #endregion Constructor

        private void ServicePasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            var dataContext = passwordBox?.DataContext;

            if (dataContext == null)
            {
                return;
            }

            this.updatePassword = () =>
                ((dynamic)dataContext).MapService.Password = passwordBox.SecurePassword;

            this.timer.Change(TimeSpan.FromSeconds(0.5), TimeSpan.FromMilliseconds(-1d));
        }

        private void TimerTickAction(object s)
        {
            // Reading the field once into a local keeps the null check and the call on the same
            // delegate.
            Action action = this.updatePassword;
            if (action != null)
            {
                action();
            }
        }
    }
}
