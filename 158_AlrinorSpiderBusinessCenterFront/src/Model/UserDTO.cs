/*
 * A user as read back, with id, login and NTRIP names, personal and contact fields, status,
 * privileges, optional dealer and sales organization ids, and dynamic properties. Unlike
 * EditUserDTO, it holds no passwords.
 */
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Model
{
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

    public sealed partial class UserDTO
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

        public UserStatus Status { get; set; }

        public UserPrivileges Privileges { get; set; }

        public int? DealerId { get; set; }

        public int? SalesOrganizationId { get; set; }

        public IDictionary<string, string> DynamicProperties { get; set; }

        /// <summary>
        /// Holds the dealer and sales organization names beside their ids, and stays null unless
        /// assigned.
        /// </summary>
        public V10Extension V10Stuff { get; set; }

        public sealed class V10Extension
        {
            public string DealerName { get; set; }

            public string SalesOrganizationName { get; set; }
        }
    }
}
