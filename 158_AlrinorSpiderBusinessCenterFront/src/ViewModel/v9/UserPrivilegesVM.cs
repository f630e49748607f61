namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
	/// <summary>
	/// Numbered as the service enum it is mapped from in MappingProfile.
	/// </summary>
	public enum UserPrivilegesVM
	{
		User = 1,
		SupportViewer = 3,
		MasterAdmin = 5,
		DistributionChannelAdministrator = 7,
		DistributionChannelSupport = 8,
		DealerAdministrator = 9,
		DealerSupport = 10,
		Operator = 11
	}
}
