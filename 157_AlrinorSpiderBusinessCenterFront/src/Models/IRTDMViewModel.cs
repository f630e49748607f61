namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// A map page that opens the live-view (RTDM) channels.
	/// </summary>
	public interface IRTDMViewModel
	{
		string RTDMControlChannelEndpoint { get; set; }

		string RTDMDataChannelEndpoint { get; set; }
	}
}
