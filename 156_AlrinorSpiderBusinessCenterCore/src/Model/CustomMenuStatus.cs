/*
 * Byte-backed custom menu status, either Published (1) or Hidden (2).
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum CustomMenuStatus : byte
    {
        Published = 1,

        Hidden = 2,
    }
}
