namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
	/// <summary>
	/// Numbered as the service enum it is mapped from in MappingProfile.
	/// </summary>
	public enum ArticleLifetimeVM
	{
		Trial = 0,
		Month = 1,
		ThreeMonths = 2,
		SixMonths = 3,
		NineMonths = 4,
		OneYear = 5,
		TwoYears = 6,
		ThreeYears = 7,
		Unlimited = 8,
		FourteenDays = 9,
		FiveYears = 10
	}
}
