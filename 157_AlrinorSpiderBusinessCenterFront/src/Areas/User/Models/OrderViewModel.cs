/*
 * Pairs the package chosen for ordering with flags for already subscribed and unavailable.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models
{
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

	public class OrderViewModel
	{
		public ArticleViewModel SelectedPackage
		{
			get; set;
		}

		public bool IsAlreadySubscribed
		{
			get; set;
		}

		public bool IsUnavailablePackage
		{
			get; set;
		}
	}
}
