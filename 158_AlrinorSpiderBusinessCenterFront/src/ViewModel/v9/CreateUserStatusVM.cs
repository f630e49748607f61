namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
	/// <summary>
	/// Numbered as the service enum it is mapped from in MappingProfile.
	/// </summary>
	public enum CreateUserStatusVM
	{
		Active = 1,
		Pending
	}
}
