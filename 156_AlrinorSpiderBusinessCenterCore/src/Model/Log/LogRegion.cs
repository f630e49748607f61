/*
 * Log detail for a region change, with an optional region link and length limits on the name,
 * description and file name.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    ///  logging of Regions 
    /// </summary>
    public class LogRegion
    {
        public int LogId { get; set; }

        public int? RegionId { get; set; }

        public Region Region { get; set; }

        [StringLength(128)]
        public string RegionName { get; set; }

        [StringLength(1024)]
        public string Description { get; set; }

        [StringLength(256)]
        public string FileName { get; set; }

        /// <summary>
        /// Required only demands a non-null Log here; AllowEmptyStrings has no effect on a
        /// non-string value.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public Log Log { get; set; }
    }
}
