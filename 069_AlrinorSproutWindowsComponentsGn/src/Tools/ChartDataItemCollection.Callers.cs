// Members the chart callers (ChartUtility.*, GNSSChart.*, TimeSeriesPointChart.*) use on ChartDataItemCollection,
// written from those callers onto the built class (many are the callers' names for members it already has).
using System.Windows.Media;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public sealed partial class ChartDataItemCollection
    {
        /// <summary>The chart series element drawn for this collection.</summary>
        public object Series
        {
            // Series and ChartElement both read ChartSeries, so a series assigned through Series
            // is the one ChartElement returns.
            get { return this.ChartSeries; }
            set { this.ChartSeries = value; }
        }

        public object ChartElement => this.ChartSeries;

        /// <summary>
        /// Data and Header are read-only views of Items and Name, so they change when those do.
        /// </summary>
        public object Data => this.Items;

        public string Header => this.Name;

        public System.IComparable SortingKey
        {
            get { return this.Sorting; }
            set { this.Sorting = value; }
        }

        /// <summary>
        /// Foreground, SetColor and SetBrush all write the same Color, so whichever runs last
        /// decides the colour; SetBrush takes a Color, not a brush.
        /// </summary>
        public Color Foreground
        {
            get { return this.Color; }
            set { this.Color = value; }
        }

        /// <summary>
        /// IsChecked, the context-menu header, command and parameter all read and write the
        /// existing IsSelected, CommandTitle, Command and CommandParameter members.
        /// </summary>
        public bool IsChecked
        {
            get { return this.IsSelected; }
            set { this.IsSelected = value; }
        }

        public string ContextMenuHeader
        {
            get { return this.CommandTitle; }
            set { this.CommandTitle = value; }
        }

        public System.Windows.Input.ICommand ContextMenuCommand
        {
            get { return this.Command; }
            set { this.Command = value; }
        }

        public object ContextMenuCommandParameter
        {
            get { return this.CommandParameter; }
            set { this.CommandParameter = value; }
        }

        /// <summary>
        /// The setter is private, so SetSecondaryColor is the only way callers change this colour.
        /// </summary>
        public Color SecondaryColor { get; private set; }

        public object ChartParameters { get; set; }

        public object Extension { get; set; }

        public string Label { get; set; }

        public string LegendLabel { get; set; }

        public string GroupName { get; set; }

        public SatelliteSystem TrackGroup { get; set; }

        /// <summary>
        /// ShowIdentifier, ShowInLegend and DisplayStatisticValue start true; the other flags start
        /// false and the references null.
        /// </summary>
        public bool ShowIdentifier { get; set; } = true;

        public bool ShowInLegend { get; set; } = true;

        /// <summary>
        /// DisplayInLegend and ShowInLegend are one stored flag, so setting either changes both.
        /// </summary>
        public bool DisplayInLegend
        {
            get { return this.ShowInLegend; }
            set { this.ShowInLegend = value; }
        }

        public bool DisplayStatisticValue { get; set; } = true;

        public bool IsPinnable { get; set; }

        public bool IsReferenceSatellite { get; set; }

        public void SetColor(Color color)
        {
            this.Color = color;
        }

        public void SetBrush(Color color)
        {
            this.Color = color;
        }

        public void SetSecondaryColor(Color color)
        {
            this.SecondaryColor = color;
        }
    }
}
