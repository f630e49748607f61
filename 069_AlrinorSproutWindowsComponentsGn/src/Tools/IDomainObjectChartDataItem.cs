using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public interface IDomainObjectChartDataItem : IChartDataItem
    {
        /// <summary>
        /// Reference to the domain object for which the chart data item was calculated.
        /// </summary>
        IObjectReference ObjectReference { get; set; }
    }
}
