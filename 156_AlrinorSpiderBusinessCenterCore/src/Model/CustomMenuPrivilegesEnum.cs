/*
 * Byte flags with one bit per privilege, so a menu can allow several at once; bits 1 to 128 are
 * all used, leaving no room in the byte.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    [Flags]
    public enum CustomMenuPrivilegesEnum : byte
    {
        None = 0,

        UnAuthenticated = 1,

        User = 2,

        EnterpriseConsumer = 4,

        SupportViewer = 8,

        MasterAdmin = 16,

        DistributionChannelAdministrator = 32,

        DealerAdministrator = 64,

        Operator = 128,
    }
}
