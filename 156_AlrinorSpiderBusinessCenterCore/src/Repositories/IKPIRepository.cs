using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Read-only access to KPI figures that are grouped by service package.
    /// </summary>
    public interface IKPIRepository
    {
        /// <summary>
        /// Gets the main and total KPI items (service packages) between 2 defined dates
        /// </summary>
        KpiCollection GetKpis(System.DateTime startDate, System.DateTime endDate);
    }
}
