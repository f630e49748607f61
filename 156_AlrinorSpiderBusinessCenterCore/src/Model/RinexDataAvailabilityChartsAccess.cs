/*
 * Three display modes for availability charts, numbered 1 to 3.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum RinexDataAvailabilityChartsAccess
    {
        AvailabilityIndicator = 1,

        ButtonOnly = 2,

        Hidden = 3
    }
}
