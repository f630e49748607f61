/*
 * Carries the data needed to create a user from single sign-on details: SSO identity, password,
 * email, names, status, privileges and distribution channel id.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class CreateUserFromSsoDTO
    {
        public string SsoNameIdentifier { get; set; }
        public string SsoUserName { get; set; }
        public string Password { get; set; }
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public UserStatus Status { get; set; }
        public UserPrivileges Privileges { get; set; }
        public int DistributionChannelId { get; set; }
    }
}
