namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
	/// <summary>
	/// Numbered as the service enum it is mapped from in MappingProfile.
	/// </summary>
	public enum UserStatusVM
	{
		Active = 1,
		Pending,
		Suspended
	}
}
