/*
 * Binds the e-mail address a forgotten-password request is sent for, checked by a required rule
 * and a pattern rule, plus a flag for showing the sent message.
 */
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	public sealed class ForgottenPassword
	{
		[Required(ErrorMessage = "IDS_USER_PROFILE_ERROR_EMAIL_IS_REQUIRED3")]
		[RegularExpression(@"^([\w\!\#$\%\&\'*\+\-\/\=\?\^`{\|\}\~]+\.)*[\w\!\#$\%\&\'\u200C\u200B*\+\-\/\=\?\^`{\|\}\~]+@((((([a-zA-Z0-9]{1}[a-zA-Z0-9\-]{0,62}[a-zA-Z0-9]{1})|[\u200C\u200Ba-zA-Z])\.)+[a-zA-Z]{2,6})|(\d{1,3}\.){3}\d{1,3}(\:\d{1,5})?)$", 
			ErrorMessage = "IDS_FORGOTTEN_PASSWORD_PAGE_EMAIL_FORMAT_ERROR")]
		public string Email { get; set; }
		public bool ShowSentMessage { get; set; }
	}
}
