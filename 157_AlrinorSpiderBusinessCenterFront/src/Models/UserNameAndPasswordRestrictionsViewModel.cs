/*
 * Holds four switches for changing the username, the password, and the NTRIP and GPUID username
 * and password, matching the restriction flags UserDetailsPartialViewModel reads.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class UserNameAndPasswordRestrictionsViewModel
    {
        public bool CanChangeUsername { get; set; }
        public bool CanChangePassword { get; set; }
        public bool CanChangeNtripAndGpuidUsername { get; set; }
        public bool CanChangeNtripAndGpuidPassword { get; set; }
    }
}
