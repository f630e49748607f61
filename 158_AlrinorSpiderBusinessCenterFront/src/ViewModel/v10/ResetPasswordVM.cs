/*
 * Request body for a new password, which must be present and at most 32 characters long.
 */
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class ResetPasswordVM
    {
        [Required]
        [MaxLength(32)]
        public string Password { get; set; }
    }
}
