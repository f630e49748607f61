/*
 * Data contract carrying four double-valued indicators for a detailed connection log report: time
 * to first data, no-data time, single-base time and network-corrections time.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class GetDetailedConnectionLogReportKpisResponse
    {
        [DataMember]
        public double KpiTimeToFirstData { get; set; }

        [DataMember]
        public double KpiNoDataTime { get; set; }

        [DataMember]
        public double KpiSingleBaseTime { get; set; }

        [DataMember]
        public double KpiNetworkCorrectionsTime { get; set; }
    }
}
