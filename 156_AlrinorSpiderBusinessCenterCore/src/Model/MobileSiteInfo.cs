/*
 * Describes one mobile site link by label, URL, id and a byte-sized sort position.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class MobileSiteInfo
    {
        public string Label { get; set; }

        public string Url { get; set; }

        public int Id { get; set; }

        public byte SortId { get; set; }
    }
}
