namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    using global::Telerik.Windows.Controls;
    using Math = Alrinor.Sprout.Math;
    using System.Windows;

    /// <summary>
    /// Interaction logic for GNSSPreciseEphemerisTabView.xaml
    /// </summary>
    public partial class GNSSPreciseEphemerisTabView
    {
        #region Constructor

        public GNSSPreciseEphemerisTabView()
        {
            this.InitializeComponent();

            // The handler is static and never detached, so it keeps no reference to this view.
            this.SizeChanged += OnSizeChanged;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Handles the SizeChanged event of this view.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.SizeChangedEventArgs"/> instance containing the event data.</param>
        private static void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // When the view is shown for the first time the previous height is zero;
            // in that case the cached row height is left unchanged.
            if (Math.MathPrecision.AlmostZero(e.PreviousSize.Height))
            {
                // The first layout pass reports a zero previous height, and that pass is not a
                // user resize.
                return;
            }

            var cache = GNSSPreciseEphemerisGridSettingCache.Instance;
            // Only the height delta is passed; for example, a shrink from 800 to 720 passes -80 to
            // the cache.
            cache.UpdateRowHeight(e.NewSize.Height - e.PreviousSize.Height);
        }

        #endregion Methods
    }
}
