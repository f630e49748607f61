namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
	/// <summary>
	/// Feature names under the FeatureManagement settings section.
	/// </summary>
	public enum FeatureFlags
	{
		RoverStatus,
		SiteStatus,
		SubscriptionConsumptionDetails,
		ConnectionDetails
	}
}
