/*
 * Fixed table that maps the integer type codes 21 to 29 to RTDM event classes. It is exposed
 * read-only so callers can turn a code into a Type.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    public static class RtdmTypeCodes
    {
        // Those types will be duplicated quite a lot so let's shorten them right away.
        public static readonly IReadOnlyDictionary<int, Type> TypeCodes =
            new Dictionary<int, Type>
            {
                [21] = typeof(RTDMRoverConnectionStartEvent),
                [22] = typeof(RTDMRoverUpdateEvent),
                [23] = typeof(RTDMRoverConnectionEndEvent),
                [24] = typeof(RTDMRoverConnectionAliveEvent),
                [25] = typeof(RTDMRequestDataRefreshEvent),
                [26] = typeof(RTDMRoverRemoveEvent),
                [27] = typeof(RTDMRoverSendTextMessageEvent),
                [28] = typeof(RTDMSiteSatelliteStatusUpdateEvent),
                [29] = typeof(RTDMSiteSatelliteStatusRemoveEvent)
            };
            
    }
}
