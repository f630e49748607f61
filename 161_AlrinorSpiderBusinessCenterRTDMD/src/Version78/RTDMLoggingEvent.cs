namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version78
{
	/// <summary>
	/// The logging event
	/// </summary>
	/// <seealso cref="Alrinor.Spider.BusinessCenter.RTDM.Dom.Version78.RTDMEvent" />
	public class RTDMLoggingEvent : RTDMEvent
	{
	}
}
