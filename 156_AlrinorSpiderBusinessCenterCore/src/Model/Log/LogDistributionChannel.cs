using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    /// <summary>
    /// Log model representing the distribution channel entity changes
    /// </summary>
    public class LogDistributionChannel
    {
        /// <summary>
        /// Gets or sets the log id.
        /// </summary>
        /// <value>
        /// The log id.
        /// </value>
        public int LogId { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public int? DistributionChannelId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [StringLength(128)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [StringLength(256)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        /// <value>
        /// The company.
        /// </value>
        public int? CompanyId { get; set; }

        /// <summary>
        /// Gets or sets the mail.
        /// </summary>
        /// <value>
        /// The mail.
        /// </value>
        [StringLength(65)]
        public string Mail { get; set; }

        /// <summary>
        /// Gets or sets the hotline.
        /// </summary>
        /// <value>
        /// The hotline.
        /// </value>
        [StringLength(256)]
        public string Hotline { get; set; }

        /// <summary>
        /// Gets or sets the log.
        /// </summary>
        /// <value>
        /// The log.
        /// </value>
        [Required]
        public Log Log { get; set; }

        /// <summary>
        /// Gets or sets the distribution channel.
        /// </summary>
        /// <value>
        /// The distribution channel.
        /// </value>
        public DistributionChannel DistributionChannel { get; set; }
    }
}
