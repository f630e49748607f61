/*
 * Contract reporting whether any data is available; the control host uses it to choose a status.
 */
namespace Alrinor.Spider.BusinessCenter.RTDM
{
    public interface IRTDMDataAvailabilityProvider
    {
        bool AnyDataAvailable { get; }
        
    }
}
