namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
	/// <summary>
	/// Numbered as the service enum it is mapped from in MappingProfile.
	/// </summary>
	public enum SubscriptionStatusVM
	{
		Active = 1,
		Pending,
		Inactive,
		ActiveAndExpired
	}
}
