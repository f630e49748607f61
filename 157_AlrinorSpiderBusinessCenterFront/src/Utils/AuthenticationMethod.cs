namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
	/// <summary>
	/// How a user signed in.
	/// </summary>
	public enum AuthenticationMethod
	{
		Sbc,
		Sso,
		Mobile
	}
}
