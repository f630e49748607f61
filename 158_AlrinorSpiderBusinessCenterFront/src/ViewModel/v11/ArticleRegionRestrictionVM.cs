namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
	/// <summary>
	/// Numbered as the service enum it is mapped from in MappingProfile.
	/// </summary>
	public enum ArticleRegionRestrictionVM
	{
		None = 1,
		Region = 2
	}
}
