/*
 * Input for editing a user, covering login and NTRIP credentials, personal and contact fields,
 * status, privileges, optional dealer and sales organization links, and free-form string
 * properties.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

    public sealed class EditUserDTO
    {
        public string UserName { get; set; }

        public string NtripUserName { get; set; }

        public string Password { get; set; }

        public string NtripPassword { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string JobTitle { get; set; }

        public string Email { get; set; }

        public string CompanyName { get; set; }

        public string MobilePhone { get; set; }

        public UserStatus Status { get; set; }

        public UserPrivileges Privileges { get; set; }

        /// <summary>
        /// Nullable, so the DTO can carry no dealer or sales organization link at all.
        /// </summary>
        public int? DealerId { get; set; }

        public int? SalesOrganizationId { get; set; }

        public IDictionary<string, string> Properties { get; set; }
    }
}
