/*
 * Holds the required start and end of a rover error log summary period, plus an optional time zone
 * string.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class RoverErrorLogsRequestSummaryVM
    {
        [Required]
        public DateTimeOffset StartDate { get; set; }
        [Required]
        public DateTimeOffset EndDate { get; set; }
        public String        TimeZone { get; set; }
    }
}
