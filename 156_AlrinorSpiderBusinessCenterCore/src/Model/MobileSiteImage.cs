/*
 * Holds raw image bytes with the content type that describes them.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class MobileSiteImage
    {
        public byte[] Data { get; set; }

        public string ContentType { get; set; }
    }
}
