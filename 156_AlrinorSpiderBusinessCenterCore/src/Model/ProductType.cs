/*
 * Product kinds; value 2 is skipped, so Other is 3.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum ProductType
    {
        None = 0,
        Spider = 1,
        Other = 3,
        GNSSSpiderStatus = 4,
        Xpos = 5
    }
}
