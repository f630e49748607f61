/*
 * Flag values for automatic dealer creation; EditDealer equals 4 | 2 = 6, so it also sets
 * CreateDealer's bit.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    [Flags]
    public enum AutoCreateDealerMode
    {
        NoCreation = 0,
        FailApiCall = 1,
        CreateDealer = FailApiCall << 1,
        EditDealer = CreateDealer << 1 | CreateDealer
    }
}
