/*
 * Pairs a mobile site's descriptive info with its image as one item.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class MobileSiteItem
    {
        public MobileSiteInfo Info { get; set; }

        public MobileSiteImage Image { get; set; }
    }
}
