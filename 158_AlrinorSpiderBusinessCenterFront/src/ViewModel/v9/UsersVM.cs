using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// Users ViewModel
    /// </summary>
    public sealed class UsersVM
    {
        /// <summary>
        /// Gets or sets the users.
        /// </summary>
        public UserVM[] Users { get; set; }
    }
}
