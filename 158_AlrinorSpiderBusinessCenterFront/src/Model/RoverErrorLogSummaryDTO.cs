/*
 * Holds an unsigned error event count for one date.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    public class RoverErrorLogSummaryDTO
    {
        public DateTimeOffset Date { get; set; }

        public uint ErrorEventCount { get; set; }
    }
}
