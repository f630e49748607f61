using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Mainmenu
{
	/// <summary>
	/// The bits of a custom menu entry's side navigation display byte.
	/// </summary>
	public static class SideNavigationDisplayType
	{
		public const byte OpenInNewTab = (byte)CustomMenuNavigationTypeEnum.OpenInNewWindow;

		public const byte EmbedInSBC = (byte)CustomMenuNavigationTypeEnum.EmbededInSBC;
	}
}
