/*
 * Asynchronously recalculates fact data for a given date and KPIs for a period given by its start.
 */
using System.Threading.Tasks;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface IKPICalculator
    {
        Task RecalcFactDataAsync(System.DateTime nowDate);

        Task RecalcKPIAsync(System.DateTime beginOfPeriod);
    }
}
