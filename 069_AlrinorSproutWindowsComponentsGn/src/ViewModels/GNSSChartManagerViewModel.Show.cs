using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Gnss.ViewModels
{
    // The members the show-GNSS-chart command (Assembly.ModesAndChartManager) uses to open the manager tool window and fill it with charts.
    public sealed partial class GNSSChartManagerViewModel
    {
        /// <summary>The dock pane key of the chart manager tool window.</summary>
        public string DefaultContentId => "GNSSChartManagerToolPane";

        /// <summary>The tool window's title.</summary>
        public string Title => DisplayName;

        /// <summary>Adds a chart tab.</summary>
        public void AddGNSSChart(GNSSChartViewModel chart)
        {
            Add(chart);
        }

        /// <summary>Removes every chart tab.</summary>
        public void Clear()
        {
            foreach (var chart in Items.OfType<GNSSChartViewModel>().ToList())
            {
                Remove(chart);
            }

            Items.Clear();
        }
    }

    public sealed partial class GNSSChartViewModel
    {
        /// <summary>The dock key of this chart's tool window, one per chart.</summary>
        public string Id { get; } = System.Guid.NewGuid().ToString("N");
    }
}
