using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// ViewModel to start an wcf user delete
    /// </summary>
    public sealed class UserDeleteRequestVM
    {
        /// <summary>
        /// Gets or sets a value indicating whether the user should be deleted
        /// </summary>
        [Required]
        public bool Delete { get; set; }
    }
}
