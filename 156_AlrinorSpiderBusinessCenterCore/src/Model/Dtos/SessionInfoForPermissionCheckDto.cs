/*
 * Pairs a user id and a credential id with the user's privilege value for permission checks.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    using Alrinor.Spider.BusinessCenter.Core.Model;

    public class SessionInfoForPermissionCheckDto
    {
        public int UserId { get; set; }
        public int CredentialId { get; set; }

        public UserPrivileges Privilege { get; set; }
    }
}
