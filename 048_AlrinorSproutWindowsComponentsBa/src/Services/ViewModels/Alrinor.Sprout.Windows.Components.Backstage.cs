namespace Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels
{
    using Caliburn.Micro;
    using System;
    using System.ComponentModel.Composition;
    using System.Linq;

    /// <summary>
    /// Defines the Settings ViewModel
    /// </summary>
    public sealed class ServicesViewModel : Conductor<ServiceItem>.Collection.OneActive
    {
        #region Public methods

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            // A previously active item is kept when the page is shown again, so only the first
            // activation selects the first entry.
            if (ActiveItem == null)
            {
                // Items.First() throws when the conductor holds no items, so at least one service
                // item must be present before activation.
                ActivateItem(Items.First());
            }
            // The base call comes after the activation so the chosen item is already active when
            // the conductor activates.
            base.OnActivate();
        }

        #endregion //Public methods
    }

    /// <summary>
    /// Defines the base type for all Settings items
    /// </summary>
    public abstract class ServiceItem : Screen
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        protected ServiceItem()
        {
        }

        /// <summary>
        /// Constructor for a service page that works on the given session.
        /// </summary>
        protected ServiceItem(Alrinor.Sprout.Workspace.Session.Session session)
        {
            this.Session = session ?? throw new ArgumentNullException(nameof(session));
        }

        /// <summary>
        /// The session the page works on; null for pages that need none.
        /// </summary>
        protected Alrinor.Sprout.Workspace.Session.Session Session { get; }

        #endregion //Constructor
    }
}

namespace Alrinor.Sprout.Windows.Components.Backstage.Preferences.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// Interaction logic for WindowLayoutPreferencesView.xaml
    /// </summary>
    public partial class WindowLayoutPreferencesView : UserControl
    {
    }
}

namespace Alrinor.Sprout.Windows.Components.Backstage.Preferences.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ImageProcessingPreferences.xaml
    /// </summary>
    public partial class ImageProcessingPreferencesView : UserControl
    {
        /// <summary>
        /// Timer used to keep track of update periods
        /// </summary>
        private readonly System.Threading.Timer timer;

        /// <summary>
        /// Action used for updating the password
        /// </summary>
        private System.Action updatePassword;

        /// <summary>
        /// The PasswordBox event handler
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The e.</param>
        private void PasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            // The data context is handled as dynamic, so any view model with a settable Password
            // property works, and the member is resolved at run time.
            var dataContext = passwordBox == null ? null : passwordBox.DataContext as dynamic;
            if (dataContext != null)
            {
                // Only the most recent action is kept, so the timer callback always pushes the
                // latest box and data context.
                updatePassword = () =>
                {
                    if (dataContext != null)
                    {
                        // This is marshalled from the timer's thread pool thread to the UI thread,
                        // and copies the box's current SecurePassword at that moment.
                        passwordBox.Dispatcher.Invoke(new System.Action(() =>
                        {
                            dataContext.Password = passwordBox.SecurePassword;
                        }));
                    }
                };

                // Each change restarts the half-second one-shot timer, so fast typing only pushes
                // the password once, half a second after the last keystroke.
                timer.Change(TimeSpan.FromSeconds(0.5), TimeSpan.FromMilliseconds(-1));
            }
        }

        /// <summary>
        /// Update the password
        /// </summary>
        /// <param name="s">Timer state</param>
        private void UpdatePasswordCallback(object s)
        {
            // The timer can fire before any password change has set an action, so a null action is
            // skipped.
            if (updatePassword != null)
            {
                updatePassword();
            }
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Backstage.Preferences.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ProxyPreferencesView.xaml
    /// </summary>
    public partial class ProxyPreferencesView : UserControl
    {
        /// <summary>
        /// Initializes an instance of <see cref="ProxyPreferencesView"/>.
        /// </summary>
        public ProxyPreferencesView()
        {
            this.InitializeComponent();
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Backstage.Preferences.Views
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Used to hold the display preferences page
    /// </summary>
    public partial class DisplayPreferencesView : UserControl
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DisplayPreferencesView()
        {
            this.InitializeComponent();
        }

        #endregion  //Constructor  
    }
}

namespace Alrinor.Sprout.Windows.Components.Backstage.Preferences.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// Interaction logic for ProgramPreferencesView.xaml
    /// </summary>
    public partial class ProgramPreferencesView : UserControl
    {
        public ProgramPreferencesView()
        {
            this.InitializeComponent();
        }
    }
}
