/*
 * Request body for editing a user; DataAnnotations attributes cap string lengths and mark identity
 * fields, status and privileges as required.
 */
using System.Collections.Generic;

using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    public sealed class EditUserVM
    {
        [Required]
        [MaxLength(128)]
        public string UserName { get; set; }

        [MaxLength(128)]
        public string NtripUserName { get; set; }

        /// <summary>
        /// Password and NtripPassword carry no [Required], so they may be left null; only their
        /// length is capped at 32.
        /// </summary>
        [MaxLength(32)]
        public string Password { get; set; }

        [MaxLength(32)]
        public string NtripPassword { get; set; }
      
        [Required]
        [MaxLength(64)]
        public string FirstName { get; set; }

        [Required]
        [MaxLength(64)]
        public string LastName { get; set; }

        [MaxLength(64)]
        public string JobTitle { get; set; }

        [Required]
        [MaxLength(128)]
        public string Email { get; set; }

        /// <summary>
        /// CompanyName and MobilePhone have no length or required attributes.
        /// </summary>
        public string CompanyName { get; set; }

        public string MobilePhone { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [Required]
        public CreateUserStatusVM Status { get; set; }

        /// <summary>
        /// Privileges
        /// </summary>
        [Required]
        public CreateUserPrivilegesVM Privileges { get; set; }

        /// <summary>
        /// Dealer Id
        /// </summary>
        public int? DealerId { get; set; }

        /// <summary>
        /// DealerId and SalesOrganizationId are nullable ints, so a missing value stays null
        /// instead of becoming 0.
        /// </summary>
        public int? SalesOrganizationId { get; set; }

        /// <summary>
        /// Properties
        /// </summary>
        public IDictionary<string, string> Properties { get; set; }

    }
}
