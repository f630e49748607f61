namespace Alrinor.Sprout.Windows.Launcher
{
    using System.ComponentModel;
    using System.Globalization;
    using Branding;
    using Alrinor.Sprout.Windows.Launcher.Properties;

    /// <summary>
    /// The <see cref="SplashScreenViewModel"/>.
    /// </summary>
    public sealed class SplashScreenViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Constructor of <see cref="SplashScreenViewModel"/>.
        /// </summary>
        public SplashScreenViewModel()
        {
            // An empty handler stays subscribed, so PropertyChanged is never null and it can be
            // raised without a null check; removing this handler makes raising it require one.
            this.PropertyChanged += (sender, args) =>
            {
            };
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the full versioned name of the software.
        /// </summary>
        public static string FullVersionedName => string.Format(CultureInfo.InvariantCulture, "{0} {1} - {2}", Product.LongName, Resources.SplashScreen_Version, Product.ExactVersion);

        /// <summary>
        /// Gets the maximum value shown in progress bar in SplashScreen.
        /// </summary>
        public static int MaxProgresssValue => BaseProgressSteps + ExtraProgressSteps;

        /// <summary>
        /// Gets the title of the software.
        /// </summary>
        public static string Title => Product.LongName;

        /// <summary>
        /// Gets the number of base progress steps.
        /// </summary>
        internal static int BaseProgressSteps => 23;

        /// <summary>
        /// Gets the number of extra progress steps.
        /// </summary>
        internal static int ExtraProgressSteps => 18;
    }
}
