/*
 * Carries the fields for editing a user. Validation attributes cap string lengths and require user
 * name, first and last name, email, status and privileges. Status and privileges reuse v9 types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10
{
    public sealed class EditUserVM
    {
        [Required]
        [MaxLength(128)]
        public String UserName { get; set; }
        [MaxLength(128)]
        public String NtripUserName { get; set; }
        /// <summary>
        /// Both passwords are optional here and capped at 32 characters, the same limit
        /// ResetPasswordVM uses.
        /// </summary>
        [MaxLength(32)]
        public String Password { get; set; }
        [MaxLength(32)]
        public String NtripPassword { get; set; }
        [Required]
        [MaxLength(64)]
        public String FirstName { get; set; }
        [Required]
        [MaxLength(64)]
        public String LastName { get; set; }
        [MaxLength(64)]
        public String JobTitle { get; set; }
        [Required]
        [MaxLength(128)]
        public String Email { get; set; }
        /// <summary>
        /// CompanyName and MobilePhone carry no length limit.
        /// </summary>
        public String CompanyName { get; set; }
        public String MobilePhone { get; set; }
        [Required]
        public CreateUserStatusVM Status { get; set; }
        [Required]
        public CreateUserPrivilegesVM Privileges { get; set; }
        /// <summary>
        /// Nullable, so dealer and sales organization may be left unset.
        /// </summary>
        public Int32? DealerId { get; set; }
        public Int32? SalesOrganizationId { get; set; }
        /// <summary>
        /// Free-form string pairs; defaults to null when never assigned.
        /// </summary>
        public IDictionary<String, String> Properties { get; set; }
    }
}
