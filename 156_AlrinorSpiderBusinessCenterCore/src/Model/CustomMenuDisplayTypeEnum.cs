/*
 * Byte flags for custom menu placement; value 3 sets both Footer and SideNavigationBar.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    [Flags]
    public enum CustomMenuDisplayTypeEnum : byte
    {
        None = 0,

        Footer = 1,

        SideNavigationBar = 2
    }
}
