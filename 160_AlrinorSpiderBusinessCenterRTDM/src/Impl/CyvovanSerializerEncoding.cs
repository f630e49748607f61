/*
 * Compression choices for a serializer: none, or GZip.
 */
namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    public enum CyvovanSerializerEncoding
    {
        None,
        GZip
    }
}
