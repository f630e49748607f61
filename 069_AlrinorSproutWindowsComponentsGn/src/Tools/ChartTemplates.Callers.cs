// Members the chart pieces (GNSSChart.*, ChartUtility.*, TimeSeriesPointChart.*) use on the built chart templates,
// written from those callers (mostly the callers' names for members the templates already have).
namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public sealed partial class ResidualChartTemplate
    {
        /// <summary>Id of the residuals root chart item; its children's ids are built as "[ResidualId]kind" and "[ResidualId-observable]kind".</summary>
        public const string ResidualId = "Residuals";
    }

    public sealed partial class TimeSeriesChartTemplate
    {
        public TimeSeriesResultKind TimeSeriesResultKind => this.ResultKind;

        public TimeSeriesReferenceKind TimeSeriesReferenceKind => this.ReferenceKind;

        public void UpdateChartTemplateType(ChartTemplateKind kind)
        {
            this.Kind = kind;
        }

        public void UpdateReferenceKind(TimeSeriesReferenceKind referenceKind)
        {
            this.ReferenceKind = referenceKind;
        }
    }
}
