namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    #region Namespaces

    using System.Windows;
    using System.Windows.Controls;

    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Windows;

    #endregion

    /// <summary>
    ///     Interaction logic for TimeSeriesPointChartView.xaml
    /// </summary>
    public partial class TimeSeriesPointChartView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="TimeSeriesPointChartView" /> class.
        /// </summary>
        public TimeSeriesPointChartView()
        {
            // Builds the chart elements from the XAML; any code added to this constructor that
            // touches named elements must come after this call.
            InitializeComponent();
        }

        #endregion
    }
}
