/*
 * Counts error events for one date, as an unsigned number.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public class RoverConnectionErrorSummaryDTO
    {
        public DateTimeOffset Date { get; set; }

        public uint ErrorEventCount { get; set; }
    }
}
