/*
 * Copies a PasswordBox's SecurePassword into the Password property of its data context, which is
 * resolved at runtime. The copy is debounced, so it happens once, half a second after the last
 * change. The change handler stores the pending write and restarts a one-shot timer, and the timer
 * callback runs the latest stored write.
 */
using System;
using System.Security;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
    /// <summary>
    /// Interaction logic for Autodesk_working_Bricsys_247_ServiceView.xaml
    /// </summary>
    public partial class Bricsys247ServiceView : UserControl
    {
        #region Private members

        private readonly Timer timer;
        private Action updatePassword;

        #endregion

        #region Constructor
        public Bricsys247ServiceView()
        {
            this.InitializeComponent();
            // A due time and period of -1 ms leave the timer disabled until the first password
            // change arms it.
            this.timer = new Timer(this.TimerTickAction, null, TimeSpan.FromMilliseconds(-1), TimeSpan.FromMilliseconds(-1));
        }
        #endregion Constructor

        private void PasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            var dataContext = passwordBox?.DataContext;

            if (dataContext == null)
            {
                return;
            }

            this.updatePassword = () =>
                ((dynamic)dataContext).Password = passwordBox.SecurePassword;

            // Each change restarts the 500 ms wait, so edits 200 ms apart produce one write, 500
            // ms after the last edit.
            this.timer.Change(TimeSpan.FromSeconds(0.5), TimeSpan.FromMilliseconds(-1d));
        }

        private void TimerTickAction(object s)
        {
            Action action = this.updatePassword;
            if (action != null)
            {
                action();
            }
        }
    }
}
