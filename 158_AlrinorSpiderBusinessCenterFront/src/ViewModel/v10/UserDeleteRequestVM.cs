/*
 * Request body carrying a required Delete flag.
 */
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class UserDeleteRequestVM
    {
        [Required]
        public bool Delete { get; set; }
    }
}
