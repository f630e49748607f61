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

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    // GNSSChart.TimeSeriesAndTrackingCharts passes the axis units as units (the Y one only for local-grid results).
    public sealed partial class TimeSeriesChartTemplate
    {
        public static ChartItem CreateChartItem(TimeSeriesChartTemplate timeSeriesChartTemplate, Alrinor.Sprout.Math.Units.LinearUnit? defaultYTitle, Alrinor.Sprout.Math.Units.LinearUnit defaultXTitle)
        {
            return CreateChartItem(timeSeriesChartTemplate, UnitAbbreviation(defaultXTitle), UnitAbbreviation(defaultYTitle));
        }

        /// <summary>The unit's abbreviation as the math library words it (m, cm, ft...); null for no unit.</summary>
        internal static string UnitAbbreviation(Alrinor.Sprout.Math.Units.LinearUnit? linearUnit)
        {
            if (linearUnit == null)
            {
                return null;
            }

            return Alrinor.Sprout.Math.Properties.Resources.ResourceManager.GetString("Abbreviation_LinearUnit_" + linearUnit.Value) ?? linearUnit.Value.ToString();
        }
    }
}
