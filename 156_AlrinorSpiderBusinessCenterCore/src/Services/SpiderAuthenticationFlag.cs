/*
 * Defines combinable authentication methods as bit flags, so one value can hold several methods.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Each value is a distinct power of two, so bitwise OR combines methods without overlap, e.g.
    /// GPUID | Ntrip = 5.
    /// </summary>
    [Flags]
    public enum SpiderAuthenticationFlag
    {
        AuthenticationGPUID             = 1,            // Bit 0
        AuthenticationPhoneNr           = 2,            // Bit 1
        AuthenticationNtrip             = 4,            // Bit 2
        AuthenticationIPAdr             = 8,            // Bit 3
        AuthenticationPos               = 16,           // Bit 4
        AuthenticationDeviceAuthCode    = 32            // Bit 5
    }
}
