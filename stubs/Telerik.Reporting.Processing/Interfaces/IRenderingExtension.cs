// Stand-in for the reporting engine's rendering extension contract (Telerik.Reporting.Interfaces.IRenderingExtension); plain form, only the members the paging and
// rendering parts in this repository use.
namespace Telerik.Reporting.Interfaces
{
    public interface IRenderingExtension : IExtension
    {
    }
}
