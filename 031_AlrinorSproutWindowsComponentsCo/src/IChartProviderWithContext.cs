/*
 * Extends IChartProvider with a settable IDocumentContext, so a document context can be attached
 * after the provider is created.
 */
using Alrinor.Sprout.Reporting.Charts;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IChartProviderWithContext : IChartProvider
    {
        IDocumentContext DocumentContext { get; set; }
    }
}
