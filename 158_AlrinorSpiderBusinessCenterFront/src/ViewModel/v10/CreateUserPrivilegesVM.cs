namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
	/// <summary>
	/// Numbered as the service enum it is mapped from in MappingProfile.
	/// </summary>
	public enum CreateUserPrivilegesVM
	{
		User = 1,
		SupportViewer = 3,
		MasterAdmin = 5,
		DistributionChannelAdministrator = 7,
		DealerAdministrator = 9,
		DealerSupport = 10,
		Operator = 11
	}
}
