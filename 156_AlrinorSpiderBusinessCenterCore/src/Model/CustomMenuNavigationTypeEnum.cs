/*
 * Byte flags for custom menu navigation, with no zero member defined.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    [Flags]
    public enum CustomMenuNavigationTypeEnum : byte
    {
        OpenInNewWindow = 1,

        EmbededInSBC = 2
    }
}
