using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    /// <summary>
    /// Log model representing the dealer entity changes
    /// </summary>
    public class LogDealer
    {
        /// <summary>
        /// Gets or sets the log id.
        /// </summary>
        /// <value>
        /// The log id.
        /// </value>
        public int LogId { get; set; }

        /// <summary>
        /// Gets or sets the dealer id.
        /// </summary>
        /// <value>
        /// The dealer id.
        /// </value>
        public int? DealerId { get; set; }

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
        /// Gets or sets the modified by.
        /// </summary>
        /// <value>
        /// The modified by.
        /// </value>
        public int? ModifiedBy { get; set; }

        /// <summary>
        /// Gets or sets the last modified.
        /// </summary>
        /// <value>
        /// The last modified.
        /// </value>
        public DateTime? LastModified { get; set; }

        /// <summary>
        /// Gets or sets the sold to companies.
        /// </summary>
        /// <value>
        /// The sold to companies.
        /// </value>
        public string SoldToCompanies { get; set; }

        /// <summary>
        /// Gets or sets the log.
        /// </summary>
        /// <value>
        /// The log.
        /// </value>
        [Required]
        public Log Log { get; set; }

        /// <summary>
        /// Gets or sets the dealer.
        /// </summary>
        /// <value>
        /// The dealer.
        /// </value>
        public Dealer Dealer { get; set; }
    }
}
