/*
 * Query for rover connections between From and To, optionally filtered by event type ids, with
 * paging by Offset and Limit.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class RoverConnectionsRequestVM
    {
        [Required]
        public DateTimeOffset From { get; set; }

        [Required]
        public DateTimeOffset To { get; set; }

        public Int32[] EventTypes { get; set; }

        [DefaultValue(0)]
        public Int32 Offset { get; set; }

        [DefaultValue(Int32.MaxValue)]
        public Int32 Limit { get; set; }

        /// <summary>
        /// DefaultValue attributes do not assign values, so this constructor sets them; without it
        /// Limit would start at 0.
        /// </summary>
        public RoverConnectionsRequestVM()
        {
            Offset = 0;
            Limit = Int32.MaxValue;
        }

        /// <summary>
        /// Copies only Offset and Limit into QueryDetailsVM; From, To and EventTypes stay here.
        /// </summary>
        internal QueryDetailsVM ToQueryDetails()
        {
            return new QueryDetailsVM
            {
                Limit = Limit,
                Offset = Offset
            };
        }
    }
}
