/*
 * Four floating-point figures for a detailed connection log report; this type does not fix their
 * units.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class GetDetailedConnectionLogReportKpisResponse
    {
        public double KpiTimeToFirstData { get; set; }
        public double KpiNoDataTime { get; set; }
        public double KpiSingleBaseTime { get; set; }
        public double KpiNetworkCorrectionsTime { get; set; }
    }
}
