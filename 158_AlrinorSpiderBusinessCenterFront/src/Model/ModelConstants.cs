/*
 * Holds three string length limits, 32, 64 and 128, as compile-time constants.
 */
namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    internal static class ModelConstants
    {
        public const int PasswordStringLength = 32;
        public const int MediumStringLength = 64;
        public const int LongStringLength = 128;
    }
}
