/*
 * Contract for a startable component that reports license availability and raises an event when it
 * changes.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
    public interface IRTDMLicenseProvider : IRTDMProcessComponent
    {
        bool IsLicenseAvailable { get; }
        event Action LicenseAvailabilityChanged;
    }
}
