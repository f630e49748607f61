namespace Alrinor.Spider.BusinessCenter.RTDM.Dom.Version78
{
	/// <summary>
	/// The logging cache event
	/// </summary>
	/// <seealso cref="Alrinor.Spider.BusinessCenter.RTDM.Dom.Version78.RTDMEvent" />
	public class RTDMLoggingCacheEvent : RTDMEvent
	{
	}
}
