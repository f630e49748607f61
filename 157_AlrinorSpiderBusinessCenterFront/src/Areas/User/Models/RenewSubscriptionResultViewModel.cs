/*
 * Tells a caller whether a subscription renewal succeeded.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models
{
	public class RenewSubscriptionResultViewModel
    {
        public bool Success
        {
            get; set;
        }
    }    
}
