namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
	/// <summary>
	/// Numbered as the service enum it is mapped from in MappingProfile.
	/// </summary>
	public enum SubscriptionClaimResultCode
	{
		Successful = 0,
		ArticleClaimingNotAllowed = 1,
		ForbiddenTargetUser = 2,
		DuplicateArticle = 3,
		ArticleNotAvailableForSalesOrganization = 4,
		SubscriptionNotFound = 5,
		NotEnoughLicenses = 6,
		UnknownReason = 7,
		UserNotFound = 8
	}
}
