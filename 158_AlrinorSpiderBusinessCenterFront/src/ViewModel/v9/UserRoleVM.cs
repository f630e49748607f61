namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
	/// <summary>
	/// Mapped by name from the text that UserDTO holds.
	/// </summary>
	public enum UserRoleVM
	{
	}
}
