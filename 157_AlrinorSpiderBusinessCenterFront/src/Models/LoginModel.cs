/*
 * Holds login form input, where both credentials must be present and the password field is
 * rendered masked.
 */
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	public class LoginModel
	{
        [Required]
        public string UserName { get; set; }
		[Required]
		[DataType(DataType.Password)]
        public string Password { get; set; }
        public bool RememberMe { get; set; }
	}
}
