/*
 * Response shapes for users: UsersVM wraps an array, and UserVM holds the same fields as UserDTO,
 * with VM types for status and privileges.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class UsersVM
    {
        public UserVM[] Users { get; set; }
    }

    public sealed class UserVM
    {
        public int Id { get; set; }

        public string UserName { get; set; }

        public string NtripUserName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string JobTitle { get; set; }

        public string Email { get; set; }

        public string CompanyName { get; set; }

        public string MobilePhone { get; set; }

        public UserStatusVM Status { get; set; }

        public UserPrivilegesVM Privileges { get; set; }

        public int? DealerId { get; set; }

        public int? SalesOrganizationId { get; set; }

        /// <summary>
        /// Named Properties here, as in EditUserDTO, where UserDTO uses DynamicProperties. UserVM
        /// has no counterpart to V10Stuff.
        /// </summary>
        public IDictionary<string, string> Properties { get; set; }
    }
}
