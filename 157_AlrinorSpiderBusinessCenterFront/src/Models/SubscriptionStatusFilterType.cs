namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// The user lookup's filter by the state of the users' subscriptions.
	/// </summary>
	public enum SubscriptionStatusFilterType
	{
		Active,
		Inactive,
		None
	}
}
