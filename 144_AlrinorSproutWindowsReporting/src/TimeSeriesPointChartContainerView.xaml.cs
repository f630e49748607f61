using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using HtmlAgilityPack;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Repository.Modeling;
using Alrinor.Sprout.Modularity;
using Alrinor.Sprout.Windows.Extensions;
using Alrinor.Sprout.Windows.Reporting.Templates;

namespace Alrinor.Sprout.Windows.Reporting
{
    /// <summary>
    /// Interaction logic for TimeSeriesPointChartContainerView.xaml
    /// </summary>
    public partial class TimeSeriesPointChartContainerView : UserControl
    {
        /// <summary>
        /// The named Chart element in the XAML is found through the view by its view model.
        /// </summary>
        public TimeSeriesPointChartContainerView()
        {
            InitializeComponent();
        }
    }
}
