/*
 * Carries the single Delete flag of a user delete request.
 */
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class UserDeleteRequestVM
    {
        [Required]
        public bool Delete { get; set; }
    }
}
