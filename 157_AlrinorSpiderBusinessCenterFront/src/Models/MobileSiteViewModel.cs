/*
 * Display and edit data for one mobile site entry. Id is nullable, so an entry can exist without
 * an id.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class MobileSiteViewModel
    {
        public int? Id { get; set; }

        public int SortId { get; set; }

        public string Label { get; set; }

        public string UrlLocal { get; set; }

        public string Url { get; set; }

        public string ImgUrl { get; set; }

        public int SequenceNumber { get; set; }
    }
}
