/*
 * Mobile platforms: None is 0, then Unknown 1, iOS 2, Android 3.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum MobileDevicePlatform
    {
        None = 0,
        Unknown,
        iOS,
        Android
    }
}
