namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
	/// <summary>
	/// Which page family a theme stylesheet is rendered for.
	/// </summary>
	public enum ThemeRenderMode
	{
		LoginPage,
		AdminPortal,
		UserPortal
	}
}
