/*
 * Byte-backed restriction kinds; zero is Invalid, distinct from None, which is 1.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum ServicePackageRestrictionType : byte
    {
        Invalid = 0,

        None = 1,

        Region = 2,

        HomeBase = 3,

        MonoStation = 4
    }
}
