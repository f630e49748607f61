using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// ViewModel of an event of rover connection
    /// </summary>
    public sealed class RoverConnectionEventVM
    {
        /// <summary>
        /// Gets or sets the time the rover node connected
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// Gets or sets the id of the event type
        /// </summary>
        public int EventTypeId { get; set; }

        /// <summary>
        /// Gets or sets more event details
        /// </summary>
        public Dictionary<string, object> MetaData { get; set; }
    }
}
