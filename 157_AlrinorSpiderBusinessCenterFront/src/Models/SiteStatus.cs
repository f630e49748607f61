namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// State of a reference site as the site map shows it.
	/// </summary>
	public enum SiteStatus
	{
		Unavailable,
		Disconnected,
		ReceivingNoData,
		ReceivingData
	}
}
