/*
 * Predefined mobile web site entry keyed by a byte id, so there are at most 256 distinct ids;
 * label and URL allow 64 characters each, and every text and image field is required.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using Alrinor.Spider.BusinessCenter.Core;

    using System.ComponentModel.DataAnnotations;

    public class MobileWebSitesPredefined
    {
        public byte Id { get; set; }

        [Required]
        [StringLength(64)]
        public string Label { get; set; }

        [Required]
        [StringLength(64)]
        public string Url { get; set; }

        [Required]
        public byte[] ImageData { get; set; }

        [Required]
        [StringLength(32)]
        public string ImageContentType { get; set; }
    }
}
