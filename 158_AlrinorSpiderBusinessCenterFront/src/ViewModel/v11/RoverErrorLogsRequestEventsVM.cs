/*
 * Holds the required From and To bounds of a time range for rover error log events.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class RoverErrorLogsRequestEventsVM
    {
        [Required]
        public DateTimeOffset From { get; set; }

        [Required]
        public DateTimeOffset To { get; set; }
    }
}
