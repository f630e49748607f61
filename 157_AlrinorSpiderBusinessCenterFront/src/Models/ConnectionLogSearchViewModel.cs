/*
 * Search input and result lines for a connection log query: a date range, an optional user id, and
 * aggregate report lines.
 */
using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class ConnectionLogSearchViewModel
    {
        public List<ReportAggregateInputLine> Lines { get; set; }
        public DateTimeOffset DateFrom { get; set; }
        public DateTimeOffset DateTo { get; set; }
        public int? UserId { get; set; }
    }
}
