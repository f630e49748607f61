/*
 * Summary counts for a detailed connection log report, with total connection time held as a
 * TimeSpan rather than a number.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class GetDetailedConnectionLogReportMainResponse
    {
        public int AmountUsers { get; set; }
        public int AmountConnections { get; set; }
        public TimeSpan ConnectionTime { get; set; }
        public int AmountCompanies { get; set; }
        public int AmountSubscriptions { get; set; }
    }
}
