/*
 * Carries a new password together with its token, and both values are required.
 */
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	public sealed class RecoverPassword
	{
		[Required]
		public string Password { get; set; }

		[Required]
		public string Token { get; set; }
	}
}
