/*
 * Holds a start and end timestamp, with offset, that bound a query range.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class StatusLogsGetConnectionsViewModel
    {
        public DateTimeOffset StartDate { get; set; }
        public DateTimeOffset EndDate { get; set; }
    }
}
