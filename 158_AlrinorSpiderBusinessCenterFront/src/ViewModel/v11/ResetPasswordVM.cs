/*
 * Carries the new password for a reset, required and capped at 32 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class ResetPasswordVM
    {
        [Required]
        [MaxLength(32)]
        public string Password { get; set; }
    }
}
