/*
 * Flags for satellite map portals; 3 means both portals, 0 neither.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    [Flags]
    public enum SatelliteMapAvailabilityFlags
    {
        NotAvailable = 0,

        AdminPortal = 1,

        UserPortal = 2
    }
}
