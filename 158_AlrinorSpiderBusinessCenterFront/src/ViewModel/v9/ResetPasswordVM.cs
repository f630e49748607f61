using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// ViewModel to reset password
    /// </summary>
    public sealed class ResetPasswordVM
    {
        /// <summary>
        /// Gets or sets the password
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [MaxLength(32)]
        public string Password { get; set; }
    }
}
