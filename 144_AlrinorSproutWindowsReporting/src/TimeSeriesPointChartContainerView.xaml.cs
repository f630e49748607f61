/*
 * Code-behind for the time-series point chart view; its constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using HtmlAgilityPack;
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Windows.Reporting
{
    /// <summary>
    /// Interaction logic for TimeSeriesPointChartContainerView.xaml
    /// </summary>
    public partial class TimeSeriesPointChartContainerView : UserControl
    {
        public TimeSeriesPointChartContainerView()
        {
            InitializeComponent();
        }
    }
}
