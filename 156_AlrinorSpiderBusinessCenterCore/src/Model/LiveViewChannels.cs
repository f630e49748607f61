/*
 * Byte flags selecting live view channels; All is 255, setting every bit including unnamed ones.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    [Flags]
    public enum LiveViewChannels : byte
    {
        None = 0,

        RoverStatus = 1,

        NetworkProcessingStatus = 2,

        LoggingStatus = 4,

        All = byte.MaxValue
    }
}
