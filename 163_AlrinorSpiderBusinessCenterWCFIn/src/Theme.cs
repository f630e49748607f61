using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// WCF data item for white label data.
    /// </summary>
    [DataContract]
    public class Theme
    {
        /// <summary>
        /// Gets or sets unique id of the theme 
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the flag that signalizes the default theme, that should be the final fallback in case of no available theme data
        /// </summary>
        [DataMember]
        public bool IsDefault { get; set; }

        /// <summary>
        /// Gets or sets the flag that signalizes if the theme is active
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the Distrubution Channel Id
        /// </summary>
        [DataMember]
        public int? DistributionChannelId { get; set; }

        /// <summary>
        /// Gets or sets the key - value collection with theme values. Should usually hold image URLs or RGB color information
        /// </summary>
        [DataMember]
        public IDictionary<string, string> ThemeValues { get; set; }
    }
}
