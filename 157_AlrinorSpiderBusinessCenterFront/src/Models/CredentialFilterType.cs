namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// The user lookup's filter by the kind of rover credential the users have.
	/// </summary>
	public enum CredentialFilterType
	{
		NtripUsers,
		GPUIDUsers,
		DialInUsers,
		IPRestrictedUsers
	}
}
