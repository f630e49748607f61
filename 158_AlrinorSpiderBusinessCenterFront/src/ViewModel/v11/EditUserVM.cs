using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    /// <summary>
    /// ViewModel to edit user
    /// </summary>
    public sealed class EditUserVM
    {
        /// <summary>
        /// Gets or sets the username
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [MaxLength(128)]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the ntrip username, an (optional) secondary login name
        /// </summary>
        [MaxLength(128)]
        public string NtripUserName { get; set; }

        /// <summary>
        /// Gets or sets the user's password.
        /// </summary>
        [MaxLength(32)]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the NTRIP caster password.
        /// </summary>
        [MaxLength(32)]
        public string NtripPassword { get; set; }

        /// <summary>
        /// Gets or sets the first name
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [MaxLength(64)]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [MaxLength(64)]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the job title.
        /// </summary>
        [MaxLength(64)]
        public string JobTitle { get; set; }

        /// <summary>
        /// Gets or sets the email address
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [MaxLength(128)]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the user's company name
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the user's mobile phone.
        /// </summary>
        public string MobilePhone { get; set; }

        /// <summary>
        /// Gets or sets the user's status
        /// </summary>
        [Required]
        public CreateUserStatusVM Status { get; set; }

        /// <summary>
        /// Gets or sets the user's privileges
        /// </summary>
        [Required]
        public CreateUserPrivilegesVM Privileges { get; set; }

        /// <summary>
        /// Gets or sets the user's dealer identifier.
        /// </summary>
        /// <remarks>Only available for realm sales_organization_admin.</remarks>
        public int? DealerId { get; set; }

        /// <summary>
        /// Gets or sets the user's sales organization identifier.
        /// </summary>
        /// <remarks>Only available for realm admin.</remarks>
        public int? SalesOrganizationId { get; set; }

        /// <summary>
        /// Gets additional properties for this user as key-value pairs
        /// </summary>
        public IDictionary<string, string> Properties { get; set; }
    }
}
