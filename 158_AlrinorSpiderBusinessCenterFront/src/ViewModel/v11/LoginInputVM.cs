/*
 * Holds login form input; model validation rejects a missing or empty user name or password, while
 * ReturnUrl and RememberMe are optional.
 */
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
	public sealed class LoginInputVM
	{
		[Required]
		public string UserName { get; set; }
		[Required]
		public string Password { get; set; }
		public string ReturnUrl { get; set; }
		public bool RememberMe { get; set; }
	}
}
