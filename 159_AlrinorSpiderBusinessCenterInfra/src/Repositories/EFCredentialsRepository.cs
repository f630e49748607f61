/*
 * Stores and reads user credentials: creating and editing users, lookups by id or name,
 * session-restore tokens, rover authentication through raw SQL, and upkeep of single-sign-on
 * tokens and status. Each method opens its own context or connection from the base class's
 * provider and disposes it before returning, so calls share no tracked state. Login passwords go
 * through HashingTools.HashPasswordV1 on write. NTRIP passwords and SSO tokens are encrypted with
 * Crypto.Instance on write and decrypted on read. Every public operation is an explicit
 * ICredentialRepository member, reachable only through that interface.
 */
namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using BusinessCenter.Core.Model;
    using BusinessCenter.Core.Model.Dtos;
    using BusinessCenter.Core.Repositories;
    using Core.GlobalUtils;
    using Database;
    using Mappings;
    using Secure.SBC.Infrastructure.Impl;
    using Tools;

    internal sealed class EFCredentialsRepository : EFBaseRepository, ICredentialRepository
    {
        /// <summary>
        /// The base class keeps both dependencies. DateProvider supplies the UTC stamp written on
        /// insert and the local time passed to ToModel.
        /// </summary>
        public EFCredentialsRepository(ISbcDbContextProvider sbcContextProvider, BusinessCenter.Core.Services.IDateProvider dateProvider)
            : base(sbcContextProvider, dateProvider)
        {
        }

        /// <summary>
        /// Creates a user with no failed logins and no lock dates. It links the user to a company
        /// and returns the Id that the entity holds after saving.
        /// </summary>
        int ICredentialRepository.Add(CredentialAddDto model)
        {
            var user = new Credential
            {
                UserName = model.UserName,
                Password = HashingTools.HashPasswordV1(model.Password),
                NtripPassword = Crypto.Instance.Encrypt(model.NtripPassword),
                NtripUserName = model.NtripUserName,
                EmailAddress = model.EmailAddress,
                FirstName = model.FirstName ?? string.Empty,
                LastName = model.LastName ?? string.Empty,
                JobTitle = model.JobTitle,
                MobilePhone = model.MobilePhone,
                CredentialType = model.CredentialType,
                FailedLoginCount = 0,
                LastFailedLogin = null,
                UnlockDate = null,
                DefaultLanguage = model.DefaultLanguage,
                Picture = model.Picture,
                LastUpdated = DateProvider.UtcNow
            };

            using (var context = OpenContext(autoDetectChangesEnabled: false))
            {
                if (!string.IsNullOrEmpty(model.CompanyName))
                {
                    // FirstOrDefault on the projected Id yields 0 when no company has that exact
                    // name. For example, "Acme" with no matching row leaves CompanyId at 0.
                    user.CompanyId = context.Company.Where(x => x.Name == model.CompanyName).Select(x => x.Id).FirstOrDefault();
                }

                // Catches both an unknown company name and an empty or null CompanyName, because
                // CompanyId is still 0 in either case.
                if (user.CompanyId == 0)
                {
                    user.CompanyId = context.GetDefaultCompany().Id;
                }

                context.Credentials.Add(user);
                context.SaveChanges();

                // Read only after SaveChanges, so the returned value is whatever the save left on
                // the entity.
                return user.Id;
            }
        }

        /// <summary>
        /// Overwrites the profile fields of an existing user. Optionally it also replaces that
        /// user's preferences.
        /// </summary>
        void ICredentialRepository.Edit(CredentialEditDto credential, bool updatePreferences)
        {
            using var context = OpenContext(autoDetectChangesEnabled: false);
            // Excludes the user's own row, so keeping the current UserName does not count as
            // taken. The check runs before the user is loaded.
            if (context.Credentials.Where(x => credential.Id != x.Id).HasAnyDuplicates(credential.UserName))
            {
                throw new InvalidUsernameFormatException(InvalidUsernameReason.AlreadyTaken, credential.UserName);
            }

            var user = context.Credentials.IncludeProperties().FirstOrDefault(c => c.Id == credential.Id);

            // An unknown Id returns silently and saves nothing.
            if (user is null)
            {
                return;
            }

            user.EmailAddress = credential.EmailAddress;
            user.DefaultLanguage = credential.DefaultLanguage;
            user.Picture = credential.Picture;
            user.FirstName = credential.FirstName ?? string.Empty;
            user.LastName = credential.LastName ?? string.Empty;
            user.JobTitle = credential.JobTitle;
            user.MobilePhone = credential.MobilePhone;
            user.UserName = credential.UserName;
            user.NtripUserName = credential.NtripUserName;
            // Unlike Password, the NTRIP password is replaced from the DTO on every edit.
            user.NtripPassword = Crypto.Instance.Encrypt(credential.NtripPassword);

            // A null or empty Password keeps the stored hash unchanged.
            if (!string.IsNullOrEmpty(credential.Password))
            {
                user.Password = HashingTools.HashPasswordV1(credential.Password);
            }

            if (string.IsNullOrEmpty(credential.Company))
            {
                user.Company = context.GetDefaultCompany();
            }
            else if (!string.IsNullOrEmpty(credential.Company))
            {
                // Matches on the exact name. An unknown name builds a new Company with a GUID
                // Number, which is attached through user.Company.
                var com = context.Company.FirstOrDefault(c => c.Name == credential.Company);

                if (com is null)
                {
                    com = new Company { Name = credential.Company, Number = Guid.NewGuid().ToString() };
                }

                // An existing company that lacks a Number is given a GUID here.
                if (string.IsNullOrEmpty(com.Number))
                {
                    com.Number = Guid.NewGuid().ToString();
                }

                user.Company = com;
            }

            if (updatePreferences)
            {
                // Preferences change only when the caller asks for it. The "NotificationChannels"
                // array is passed through to SavePreferences as is.
                context.SavePreferences(user, credential.Preferences, new[] { "NotificationChannels" });
            }

            context.SaveChanges();
        }

        /// <summary>
        /// Returns null when no row has the Id. The model is built with DateProvider.Now, which is
        /// local time and not the UtcNow used in Add.
        /// </summary>
        Credential ICredentialRepository.GetCredentialById(int id)
        {
            using var context = OpenContext(autoDetectChangesEnabled: false);
            var credential = context.Credentials.IncludeProperties()
                .FirstOrDefault(x => id == x.Id);

            return credential?.ToModel(DateProvider.Now);
        }

        Credential ICredentialRepository.GetCredentialByName(string name)
        {
            // A null or empty name returns null without opening a context.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            using var context = OpenContext(autoDetectChangesEnabled: false);
            return context.Credentials
                .IncludeProperties()
                .FirstOrDefault(x => x.UserName == name)
                .ToModel(DateProvider.Now);
        }

        /// <summary>
        /// True only if some subscription belongs to an order with this exact number and its
        /// service package is an enterprise one. An empty id returns false.
        /// </summary>
        bool ICredentialRepository.DoesSubscriptionExist(string subscriptionId)
        {
            if (string.IsNullOrEmpty(subscriptionId))
            {
                return false;
            }

            using var context = OpenContext(autoDetectChangesEnabled: false);
            return context.Subscriptions.Any(x => x.Order.OrderNumber == subscriptionId && x.ServicePackages.IsEnterprise);
        }

        void ICredentialRepository.RememberSessionTokenForSessionRestore(int credentialId, string sessionToken)
        {
            using var context = OpenContext(autoDetectChangesEnabled: false);
            var credentialInfo = context.Credentials.FirstOrDefault(x => x.Id == credentialId);
            // An unknown credentialId does nothing.
            if (credentialInfo != null)
            {
                credentialInfo.LastKnownSessionToken = sessionToken;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// The caller passes the remembered session token in the password argument. If it equals
        /// LastKnownSessionToken, the model's stored Password is returned so the login can be
        /// replayed.
        /// </summary>
        string ICredentialRepository.GetPasswordForSessionRestore(string username, string password)
        {
            var credentialInfo = ((ICredentialRepository)this).GetCredentialByName(username);
            if (credentialInfo != null && credentialInfo.LastKnownSessionToken == password)
            {
                return credentialInfo.Password;
            }

            // Can't find credential, or it wasn't allowed to restore, send back a garbage password
            return string.Empty;
        }

        /// <summary>
        /// Looks up the user for rover authentication with a raw SQL query instead of the context.
        /// </summary>
        CredentialRoverAuthenticationDto ICredentialRepository.GetCredentialByNameForRoverAuthentication(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            using var sqlConnection = ContextProvider.OpenSqlConnection();
            // A row matches on NtripUserName, or on UserName when its NtripUserName is null or
            // empty. For name "r1", a row with NtripUserName "r1" matches, a row with a null
            // NtripUserName and UserName "r1" matches, and a row with NtripUserName "x" and
            // UserName "r1" does not.
            const string query = @"
                    SELECT Id
                           , NtripUserName
                           , NtripPassword
                           , CredentialType
                           , UserName
                           , Password
                    FROM dbo.Credentials
                        WHERE NtripUserName = @UserName OR (IsNull(NtripUserName, '') = '' AND UserName = @UserName);
                    ";

            using var command = new SqlCommand(query, (SqlConnection)sqlConnection);
            command.Parameters.Add(new SqlParameter("UserName", System.Data.SqlDbType.VarChar) { Value = name });
            return ReadCredentials(command);
        }

        private static CredentialRoverAuthenticationDto ReadCredentials(SqlCommand command)
        {
            // SingleRow reads at most the first matching row, and the query has no ORDER BY.
            // CloseConnection closes the connection when the reader is disposed.
            using var reader = command.ExecuteReader(System.Data.CommandBehavior.SingleRow | System.Data.CommandBehavior.CloseConnection);
            if (reader.Read())
            {
                // Column ordinals follow the SELECT order, and CredentialType is read as a byte.
                // Only the NTRIP password is decrypted. The SBC password is returned exactly as
                // stored.
                var credential = new CredentialRoverAuthenticationDto()
                {
                    Id = reader.GetInt32(0),
                    NtripUserName = reader.IsDBNull(1) ? null : reader.GetString(1),
                    NtripPassword = reader.IsDBNull(2) ? null : Crypto.Instance.Decrypt(reader.GetString(2)),
                    CredentialType = (CredentialType)reader.GetByte(3),
                    SbcUserName = reader.GetString(4),
                    SbcPassword = reader.GetString(5),
                };

                return credential;
            }

            return null;
        }

        /// <summary>
        /// Finds the credential by SsoLink and stores both tokens encrypted. A link that matches no
        /// credential changes nothing.
        /// </summary>
        void ICredentialRepository.UpdateSsoTokens(SsoTokensDto ssoTokensDto)
        {
            using var context = OpenContext(autoDetectChangesEnabled: false);
            var credential = context.Credentials.FirstOrDefault(c => c.SsoUserDetails != null && c.SsoUserDetails.SsoLink == ssoTokensDto.SsoLink);
            if (credential != null)
            {
                credential.SsoUserDetails.AccessToken = Crypto.Instance.Encrypt(ssoTokensDto.AccessToken);
                credential.SsoUserDetails.RefreshToken = Crypto.Instance.Encrypt(ssoTokensDto.RefreshToken);
                // An incoming Unlinked status leaves the stored status as it was, while the new
                // tokens are still written.
                if (ssoTokensDto.SsoUserStatus != SsoUserStatus.Unlinked)
                {
                    credential.SsoStatus = ssoTokensDto.SsoUserStatus;
                }

                context.SaveChanges();
            }
        }

        IList<SsoTokensDto> ICredentialRepository.GetSsoTokens()
        {
            using var context = OpenContext(autoDetectChangesEnabled: false);
            // Returns only LinkedAndActive users that have an access token, with both tokens
            // decrypted for the caller.
            return context.Credentials.Where(c => c.SsoUserDetails != null
                                    && c.SsoStatus == SsoUserStatus.LinkedAndActive
                                    && c.SsoUserDetails.AccessToken != null)
                .Select(c => c.SsoUserDetails)
                .Select(s => new SsoTokensDto
                {
                    SsoLink = s.SsoLink,
                    AccessToken = Crypto.Instance.Decrypt(s.AccessToken),
                    RefreshToken = Crypto.Instance.Decrypt(s.RefreshToken),
                })
                .ToList();
        }

        /// <summary>
        /// Reads only the SSO status column for the given Id.
        /// </summary>
        SsoUserStatus? ICredentialRepository.GetSsoStatus(int id)
        {
            using var context = OpenContext(autoDetectChangesEnabled: false);
            return context.Credentials
                .Where(x => id == x.Id)
                .Select(x => x.SsoStatus)
                .FirstOrDefault();
        }

        void ICredentialRepository.SetSsoUserStatus(string userName, SsoUserStatus ssoUserStatus)
        {
            using var context = OpenContext(autoDetectChangesEnabled: false);
            // Matches the exact UserName. An unknown name does nothing.
            var user = context.Credentials.FirstOrDefault(c => c.UserName == userName);

            if (user is not null)
            {
                user.SsoStatus = ssoUserStatus;
                context.SaveChanges();
            }
        }
    }
}
