namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    using Autodesk.Forge;
    using Autodesk.Forge.Client;
    using Autodesk.Forge.Model;
    using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
    using Alrinor.Sprout.Telemetry.Contracts;
    using System;
    using System.Collections.Concurrent;
    using System.Dynamic;
    using System.Threading.Tasks;

    /// <summary>
    /// Implements the <see cref="IAutodeskBim360Client"/> interface. 
    /// Provides a Autodesk BIM360 service client.
    /// </summary>
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        /// <summary>
        /// Refreshes the 3-legged OAuth access token using the stored refresh token.
        /// </summary>
        /// <returns>A Task whose result tells whether the authorization is valid afterwards.</returns>
        public async Task<bool> RefreshToken()
        {
            bool flag = false;
            if (this.authorizationInfo != null)
            {
                try
                {
                    // The "refresh_token" grant needs the stored refresh token, so this runs only
                    // when an authorization is held.
                    dynamic obj = await AutodeskBim360Client.ThreeLeggedApi.Value.RefreshtokenAsync(
                        AuthorizationInfo.ClientId,
                        AuthorizationInfo.ClientSecret,
                        "refresh_token",
                        this.authorizationInfo.RefreshToken,
                        Scopes);

                    // Apply the refreshed token to the client
                    this.UpdateAuthorization(obj);
                }
                catch (Exception ex)
                {
                    // Failures are logged and swallowed, so callers learn about them only through
                    // the returned flag.
                    AutodeskBim360Client.Logger.Error<Exception>(ex);
                }

                // The result is read again after the attempt, so a failed refresh still reports
                // whether the authorization in place is usable. The null check stays because the
                // refresh may have replaced it.
                return this.authorizationInfo != null && this.authorizationInfo.IsValid;
            }

            // Without a stored authorization there is nothing to refresh, so the result is always
            // false.
            return flag;
        }
    }
}
