/*
 * Abstract base, derived from RTDMEvent, for the time request and response events.
 */
namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
	public abstract class RTDMTimeEvent: RTDMEvent
	{
	}
}
