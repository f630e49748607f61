/*
 * Session key names, each equal to its own field name through nameof.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// The keys under which SbcSession keeps its values (each is the session property's name).
	/// </summary>
	public static class SessionKeys
	{
		/// <summary>
		/// Renaming a field also renames its key, so values stored under the old name are no longer
		/// found. The fields are static readonly, not const, so they cannot appear where a constant
		/// is required, such as attribute arguments or switch cases.
		/// </summary>
		public static readonly string UserPrivileges = nameof(UserPrivileges);
		public static readonly string SessionToken = nameof(SessionToken);
		public static readonly string CurrentUserId = nameof(CurrentUserId);
		public static readonly string CurrentCredentialId = nameof(CurrentCredentialId);
		public static readonly string DistributionChannelId = nameof(DistributionChannelId);
		public static readonly string DealerId = nameof(DealerId);
		public static readonly string UserName = nameof(UserName);
		public static readonly string CurrentLanguage = nameof(CurrentLanguage);
		public static readonly string ActiveThemeId = nameof(ActiveThemeId);
		public static readonly string CaptchaText = nameof(CaptchaText);
		public static readonly string RedirectTo = nameof(RedirectTo);
		public static readonly string GuiTestsToDelete = nameof(GuiTestsToDelete);
	}
}
