using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with credentials.
    /// </summary>
    public interface ICredentialRepository
    {
        /// <summary>
        /// Returns credential based on specified name.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <returns>Credential or null if credential with specified name doesn't exist in the database.</returns>
        Credential GetCredentialByName(string name);

        /// <summary>
        /// Returns credential based on specified name for rover authentication.
        /// </summary>
        /// <param name="name">Username.</param>
        /// <returns>Credential or null if credential with specified name doesn't exist in the database.</returns>
        CredentialRoverAuthenticationDto GetCredentialByNameForRoverAuthentication(string name);

        /// <summary>
        /// Returns credential based on specified id.
        /// </summary>
        /// <param name="id">Id.</param>
        /// <returns>Credential or null if credential with specified identifier doesn't exist in the database.</returns>
        Credential GetCredentialById(int id);

        /// <summary>
        /// Adds new credentials.
        /// </summary>
        /// <param name="model">Model.</param>
        /// <returns>ID of the created credentials.</returns>
        int Add(CredentialAddDto model);

        /// <summary>
        /// Checks whether subscription with specified identifier exists.
        /// </summary>
        /// <param name="subscriptionId">Identifier.</param>
        /// <returns><c>true</c> if subscription exists; <c>false</c> otherwise.</returns>
        bool DoesSubscriptionExist(string subscriptionId);

        /// <summary>
        /// Edits credentials.
        /// </summary>
        /// <param name="credential">Credential model.</param>
        /// <param name="updatePreferences">Whether preferences shall be updated or not.</param>
        void Edit(CredentialEditDto credential, bool updatePreferences = true);

        /// <summary>
        /// Takes a username and a password and returns a password string used to restore a session.
        /// Pair it with RememberSessionTokenForSessionRestore, which stores the token for the
        /// credential.
        /// </summary>
        string GetPasswordForSessionRestore(string username, string password);

        /// <summary>
        /// Stores a session token against the credential id so that a session can be restored
        /// later. The credential must already exist, which Add or the lookup methods establish.
        /// </summary>
        void RememberSessionTokenForSessionRestore(int credentialId, string sessionToken);

        /// <summary>
        /// Adds/updates a new SSO credential.
        /// </summary>
        /// <param name="ssoTokensDto"></param>
        void UpdateSsoTokens(SsoTokensDto ssoTokensDto);

        /// <summary>
        /// Gets the SSO status.
        /// </summary>
        /// <param name="id">The identifier.</param>
        SsoUserStatus? GetSsoStatus(int id);

        /// <summary>
        /// Gets the need sync SSO tokens.
        /// </summary>
        IList<SsoTokensDto> GetSsoTokens();

        /// <summary>
        /// Sets the SSO user status.
        /// </summary>
        void SetSsoUserStatus(string userName, SsoUserStatus ssoUserStatus);
    }
}
