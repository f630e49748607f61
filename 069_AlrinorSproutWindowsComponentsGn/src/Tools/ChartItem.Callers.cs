// Members the chart callers (GNSSChart.*, TimeSeriesPointChart.*, ChartUtility.*) use on ChartItem / IChartItem,
// written from those callers onto the built ChartItem (most are the callers' names for members the class already has).
using System.Linq;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public partial interface IChartItem
    {
        string Header { get; }

        string XAxisTitle { get; }

        string XAxisUnit { get; }

        string YAxisTitle { get; }

        string YAxisUnit { get; }

        ChartAxisKind XAxisKind { get; }

        ChartAxisKind YAxisKind { get; }
    }

    public sealed partial class ChartItem
    {
        /// <summary>Key the callers find a child chart by (template kind name, residual id, ...).</summary>
        public string Id { get; set; }

        /// <summary>Name of a grouping node (its tree label).</summary>
        public string Name { get; set; }

        public IChartTemplate Template
        {
            get { return this.ChartTemplate; }
            set { this.ChartTemplate = value; }
        }

        public string Text
        {
            get { return this.Title; }
            set { this.Title = value; }
        }

        public ChartKind Kind
        {
            get { return this.ChartKind; }
            set { this.ChartKind = value; }
        }

        /// <summary>The time-series chart's name for the drawn chart kind.</summary>
        public ChartKind ActualChartKind
        {
            get { return this.ChartKind; }
            set { this.ChartKind = value; }
        }

        public ChartTemplateKind ChartTemplateKind => this.ChartTemplate?.Kind ?? ChartTemplateKind.Undefined;

        public TimeSeriesResultKind ResultKind => (this.ChartTemplate as TimeSeriesChartTemplate)?.ResultKind ?? TimeSeriesResultKind.Undefined;

        /// <summary>True when any of the chart's series holds data.</summary>
        public bool HasData => this.DataItemCollection.Any(c => c.Items.Count > 0);

        public MeasureBase YPrimaryMeasureBase
        {
            get { return this.YMeasureBase; }
            set { this.YMeasureBase = value; }
        }

        public MeasureBase XSecondaryMeasureBase { get; set; }

        /// <summary>The time-series chart's name for <see cref="ForceReload"/>.</summary>
        public bool UpdateData
        {
            get { return this.ForceReload; }
            set { this.ForceReload = value; }
        }

        public string Header => this.Title;

        public string XAxisTitle => this.XLabel;

        public string XAxisUnit => this.XUnit;

        public string YAxisTitle => this.YLabel;

        public string YAxisUnit => this.YUnit;

        public ChartAxisKind XAxisKind => this.HorizontalAxis;

        public ChartAxisKind YAxisKind => this.VerticalAxis;

        public bool IsAmbiguityStatistic() => this.ChartTemplateKind == ChartTemplateKind.AmbiguityStatistics;

        public void AddChild(ChartItem child)
        {
            this.Items.Add(child);
        }

        /// <summary>Marks the chart for reloading (after a unit change the data is reloaded in the new unit).</summary>
        public void Invalidate(bool reload)
        {
            this.ForceReload = reload;
        }

        /// <summary>Drops the child charts and this chart's series (TimeSeriesPointChart.Clear before a rebuild).</summary>
        public void Clear()
        {
            this.Items.Clear();
            this.DataItemCollection.Clear();
        }

        public void RemoveAll()
        {
            this.Items.Clear();
        }
    }
}
