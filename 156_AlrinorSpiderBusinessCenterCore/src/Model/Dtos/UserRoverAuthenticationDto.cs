/*
 * Holds one user's rover login data: SBC and NTRIP credentials, names, status, connection limits,
 * log flags, company, disconnect time, credential id and SSO status. All members are unchecked
 * auto-properties, so unset ints read 0, bools false and strings null.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    using System.Security.Cryptography;

    public sealed class UserRoverAuthenticationDto
    {
        public int Id { get; set; }

        public string SbcUserName { get; set; }

        public string SbcPassword { get; set; }

        public string NtripUserName { get; set; }

        public string NtripPassword { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public UserStatus Status { get; set; }

        public int MaxSimultaneousAccess { get; set; }

        public bool IncludeInConnectionLog { get; set; }

        public bool GenerateDetailedConnectionLog { get; set; }

        public bool GenerateNmeaDataLogs { get; set; }

        public string Company { get; set; }

        public string GPUID2 { get; set; }

        public int DisconnectTime { get; set; }

        public bool FtpPushForDetailedConnectionLogs { get; set; }

        public int CredentialId { get; set; }

        public bool ConnectionLogDisabled { get; set; }

        public int MaxSimultaneousConsumerConnections { get; set; }

        public SsoUserStatus SsoStatus { get; set; }
    }
}
