/*
 * One day's row in a rover connection summary: the start of the day, the total connection time as
 * text and the number of error events.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class RoverConnectionQueryDayViewModel
    {
        public DateTimeOffset StartOfDay { get; set; }

        public string ConnectionDuration { get; set; }

        public uint ErrorEventCount { get; set; }

        public RoverConnectionQueryDayViewModel(RoverConnectionQuerySummaryResponseDay d)
        {
            StartOfDay = d.Date;
            // The constant "c" format writes 90 minutes as "01:30:00" and 1 day 2 hours as
            // "1.02:00:00".
            ConnectionDuration = d.ConnectionDuration.ToString("c");
            ErrorEventCount = d.ErrorEventCount;
        }
    }
}
