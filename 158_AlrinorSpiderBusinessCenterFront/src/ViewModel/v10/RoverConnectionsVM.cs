using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    /// <summary>
    /// One event within a connection. Time is a DateTime here, whereas the DTO uses DateTimeOffset.
    /// </summary>
    public sealed class RoverConnectionEventVM
    {
        public DateTime Time { get; set; }

        public int EventTypeId { get; set; }

        public Dictionary<string, object> MetaData { get; set; }
    }

    public sealed class RoverConnectionsRequestVM
    {
        /// <summary>
        ///     Returns connections that have started on or later than the given date.
        /// </summary>
        [Required]
        public DateTime From { get; set; }

        /// <summary>
        ///     Returns connections that have started before the given date.
        /// </summary>
        [Required]
        public DateTime To { get; set; }

        /// <summary>
        ///     Include only connection events of the following types into the connection.
        ///     Connections without events are not returned.
        /// </summary>
        public int[] EventTypes { get; set; }

        /// <summary>
        ///     How many records to skip before the first returned record.
        ///     For implementing a paging mechanism with Limit.
        /// </summary>
        [DefaultValue(0)]
        public int Offset { get; set; }

        /// <summary>
        ///     Only return up to Limit records, or the server default if 0.
        /// </summary>
        /// <remarks>
        ///     Overall limit.
        /// </remarks>
        [DefaultValue(int.MaxValue)]
        public int Limit { get; set; }

        /// <summary>
        /// Sets the same values the DefaultValue attributes advertise. A request that omits Offset
        /// or Limit therefore starts at the first record, with Limit at int.MaxValue.
        /// </summary>
        public RoverConnectionsRequestVM()
        {
            Offset = 0;
            Limit = int.MaxValue;
        }

        /// <summary>
        /// Carries only the paging values. From, To and EventTypes are not part of the query
        /// details.
        /// </summary>
        internal QueryDetailsVM ToQueryDetails()
        {
            return new QueryDetailsVM {Limit = Limit, Offset = Offset};
        }
    }

    public sealed class RoverConnectionVM
    {
        /// <summary>
        /// Model validation requires ConnectionId; the other fields may be null.
        /// </summary>
        [Required]
        public string ConnectionId { get; set; }

        public string SubscriptionId { get; set; }

        public string Username { get; set; }

        public string NetworkServer { get; set; }

        public RoverConnectionEventVM[] Events { get; set; }
    }
}
