using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// ViewModel of query parameters to get rover connection events
    /// </summary>
    public sealed class RoverConnectionsRequestVM
    {
        /// <summary>
        /// Start of the detailed query.
        /// Mandatory
        /// </summary>
        [Required]
        public DateTime From { get; set; }

        /// <summary>
        /// End of the detailed query.
        /// Mandatory
        /// </summary>
        [Required]
        public DateTime To { get; set; }

        /// <summary>
        /// A filter for the GNSS event. Only rover connections are recognized.
        /// </summary>
        public int[] EventTypes { get; set; }

        /// <summary>
        /// Offset for the detailed query.
        /// Defaults to 0.
        /// </summary>
        [DefaultValue(0)]
        public int Offset { get; set; }

        /// <summary>
        /// Maximum amount of queried items. If lower than total amount of items, the results will be paged.
        /// Defaults to int.MaxValue.
        /// </summary>
        [DefaultValue(int.MaxValue)]
        public int Limit { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoverConnectionsRequestVM" /> class.
        /// </summary>
        public RoverConnectionsRequestVM()
        {
            // The constructor sets the defaults that the DefaultValue attributes only describe.
            // Without it a request that omits Limit would bind Limit as 0 instead of int.MaxValue.
            this.Offset = 0;
            // int.MaxValue means no paging unless the caller asks for it; a Limit lower than the
            // total number of items makes the results paged.
            this.Limit = int.MaxValue;
        }

        /// <summary>
        /// Converts to a <see cref="QueryDetailsVM"/> instance.
        /// </summary>
        /// <returns>A new instance of <see cref="QueryDetailsVM"/>.</returns>
        internal QueryDetailsVM ToQueryDetails()
        {
            // Only paging survives the conversion. From, To and EventTypes are not copied into the
            // query details.
            return new QueryDetailsVM { Limit = Limit, Offset = Offset };
        }
    }
}
