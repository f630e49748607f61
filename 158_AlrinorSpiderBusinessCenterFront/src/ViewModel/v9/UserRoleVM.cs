namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
	/// <summary>
	/// Mapped by name from the text that UserDTO holds: the name of the user's privileges.
	/// </summary>
	public enum UserRoleVM
	{
		User = 1,
		EnterpriseConsumer = 2,
		SupportViewer = 3,
		MasterAdmin = 5,
		DistributionChannelAdministrator = 7,
		DistributionChannelSupport = 8,
		DealerAdministrator = 9,
		DealerSupport = 10,
		Operator = 11
	}
}
