/*
 * Mobile web site record whose annotations require a label of at most 32 characters, a URL of at
 * most 128, the image bytes, and a content type of at most 32.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using Alrinor.Spider.BusinessCenter.Core;

    using System.ComponentModel.DataAnnotations;

    public class MobileWebSites
    {
        public int Id { get; set; }

        public byte SortId { get; set; }

        [Required]
        [StringLength(32)]
        public string Label { get; set; }

        [Required]
        [StringLength(128)]
        public string Url { get; set; }

        [Required]
        public byte[] ImageData { get; set; }

        [Required]
        [StringLength(32)]
        public string ImageContentType { get; set; }
    }
}
