namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Logging of Product  
    /// </summary>
    public class LogProduct
    {
        /// <summary>
        /// Key shared with the owning Log entry, so each log entry has at most one product record.
        /// </summary>
        public int LogId { get; set; }

        public int? ProductId { get; set; }

        /// <summary>
        /// Gets or sets the Product name
        /// </summary>
        [StringLength(256)]
        public string ProductName { get; set; }

        public int? ProductType { get; set; }

        /// <summary>
        /// Gets or sets the description of the Product
        /// </summary>
        [StringLength(256)]
        public string Description { get; set; }

        public int? Status { get; set; }

        /// <summary>
        /// Gets or sets the Log
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public Log Log { get; set; }

        /// <summary>
        /// Free-form extra detail with no length limit, unlike the 256-character name and
        /// description.
        /// </summary>
        public string Extra { get; set; }
        /// <summary>
        /// Navigation to the logged product; stays null when ProductId is null.
        /// </summary>
        public Product Product { get; set; }
    }
}
