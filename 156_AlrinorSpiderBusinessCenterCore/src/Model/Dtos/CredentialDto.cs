/*
 * Shapes credential data for add and edit operations. Both share the login, NTRIP, personal,
 * language and picture fields of the abstract base; add carries a credential type and company
 * name, and edit carries an id, company and preferences. A separate type bundles an id, both login
 * pairs and the credential type for rover authentication.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class CredentialAddDto : CredentialDtoBase
    {
        public CredentialType CredentialType { get; set; }
        public string CompanyName { get; set; }
    }

    public abstract class CredentialDtoBase
    {
        public string EmailAddress { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string NtripUserName { get; set; }
        public string NtripPassword { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string JobTitle { get; set; }
        public string MobilePhone { get; set; }
        public string DefaultLanguage { get; set; }
        public Byte[] Picture { get; set; }
    }

    public sealed class CredentialEditDto : CredentialDtoBase
    {
        public int Id { get; set; }
        public string Company { get; set; }
        public UserPreferenceDto Preferences { get; set; }
    }

    /// <summary>
    /// Does not derive from the base class, so it declares its own login and NTRIP fields.
    /// </summary>
    public sealed class CredentialRoverAuthenticationDto
    {
        public int Id { get; set; }
        public string SbcUserName { get; set; }
        public string SbcPassword { get; set; }
        public string NtripUserName { get; set; }
        public string NtripPassword { get; set; }
        public CredentialType CredentialType { get; set; }
    }
}
