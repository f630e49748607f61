namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    #region Namespaces

    using System.Windows;
    using System.Windows.Controls;

    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Windows;

    #endregion

    /// <summary>
    ///     Interaction logic for TimeSeriesPointChartManagerView.xaml
    /// </summary>
    public partial class TimeSeriesPointChartManagerView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="TimeSeriesPointChartManagerView" /> class.
        /// </summary>
        public TimeSeriesPointChartManagerView()
        {
            // Registration with the dock pane manager happens in OnInitialized, which runs after
            // this call has built the named elements.
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Raises the Initialized event.
        /// </summary>
        /// <param name="e">EventArgs that contains the event data.</param>
        protected override void OnInitialized(System.EventArgs e)
        {
            // The base call raises the Initialized event first; registration follows it because
            // the XAML-created TimeSeriesChartDockingManager exists by this point.
            base.OnInitialized(e);

            ((Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager)DockPaneManagerProvider.Instance).RegisterDocking(
                TimeSeriesChartDockingManager,
                "TimeSeriesPointChartManagerDockingManager");
        }

        #endregion
    }
}
