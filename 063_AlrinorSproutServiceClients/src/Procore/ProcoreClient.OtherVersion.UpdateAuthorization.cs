/*
 * Keeps this client's OAuth2 authorization current for a REST token endpoint by loading stored
 * settings, refreshing tokens, or passing an authorization code on, and then installing the access
 * token as a bearer authenticator on the shared rest client. The stored-settings overload reuses
 * the saved tokens when AuthorizationInfo reports them valid and otherwise falls back to the
 * refresh overload. The refresh overload posts a refresh_token grant, turns RestSharp's
 * callback-style ExecuteAsync into a task through a TaskCompletionSource, and hands the parsed
 * JSON to the dictionary overload. That overload replaces authorizationInfo, swaps the
 * authenticator and reports the new settings through the updateOAuth2Settings callback, which the
 * settings and code overloads store before any refresh so persisted tokens follow every change.
 */
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Service.Clients.Properties;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Procore;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility;
using Newtonsoft.Json;
using NLog;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    internal sealed partial class ProcoreClient : IProcoreClient
    {
        /// <summary>
        /// Needs an existing authorizationInfo because its refresh token goes into the request;
        /// without one it fails at once with the login-failed message and sends nothing.
        /// </summary>
        private Task<ServiceResult<bool>> UpdateAuthorization(CancellationToken cancellationToken)
        {
            if (this.authorizationInfo == null)
            {
                return Task.FromResult(new ServiceResult<bool>(false, Resource.Procore_AuthenticateLoginFailedMessage));
            }
            try
            {
                // Bridges the response callback to the returned task; every branch of the callback
                // below ends by setting its result.
                var tcs = new TaskCompletionSource<ServiceResult<bool>>();
                var request = new RestRequest(TokenEndPoint, Method.POST);
                // The client id and secret come from static AuthorizationInfo helpers, while the
                // refresh token comes from the current instance.
                request.AddJsonBody(
                    new
                    {
                        grant_type = "refresh_token",
                        client_id = AuthorizationInfo.GetClientId(),
                        client_secret = AuthorizationInfo.GetClientSecret(),
                        refresh_token = this.authorizationInfo.GetRefreshToken(),
                        redirect_uri = "urn:ietf:wg:oauth:2.0:oob"
                    }
                );
                var tracker = ServiceTelemetryTracker.StartNew("refresh-procore-access-token", "3-legged Procore authorization access token refresh");
                var requestHandle = this.restClient.ExecuteAsync(
                    request,
                    response =>
                    {
                        // Transport-level failures such as a dropped connection appear here rather
                        // than as a status code; only the message is kept, wrapped for telemetry.
                        if (response.ErrorException != null)
                        {
                            var error = response.ErrorException.Message;
                            tracker.TrackException(new Exception(error));
                            Logger.Error(response.ErrorException);
                            tcs.SetResult(new ServiceResult<bool>(false, error));
                        }
                        else
                        {
                            // An empty body or a non-success status with no transport error is
                            // treated as a failed login.
                            if (string.IsNullOrEmpty(response.Content) || (int)response.StatusCode < 200 || (int)response.StatusCode >= 300)
                            {
                                var message = Resource.Procore_AuthenticateLoginFailedMessage;
                                tracker.TrackException(new Exception(message));
                                tcs.SetResult(new ServiceResult<bool>(false, message));
                            }
                            else
                            {
                                Dictionary<string, object> json;
                                try
                                {
                                    // A body of literal null deserializes to a null dictionary,
                                    // which the dictionary overload turns into cleared
                                    // authorization, so the result below becomes false.
                                    json = JsonConvert.DeserializeObject<Dictionary<string, object>>(response.Content);
                                }
                                catch (JsonException e)
                                {
                                    tracker.TrackException(e);
                                    Logger.Error(e);
                                    tcs.SetResult(new ServiceResult<bool>(false, e.Message));
                                    return;
                                }
                                this.UpdateAuthorization(json);
                                tracker.Complete();
                                // Success means authorizationInfo survived the update, so a parsed
                                // but null payload still reports false.
                                tcs.SetResult(new ServiceResult<bool>(this.authorizationInfo != null, null));
                            }
                        }
                    }
                );
                // Cancellation aborts the in-flight request through its handle rather than
                // cancelling the returned task directly.
                cancellationToken.Register(requestHandle.Abort);
                return tcs.Task;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return Task.FromResult(new ServiceResult<bool>(false, e.Message));
            }
        }

        private async Task<ServiceResult<bool>> UpdateAuthorization(IOAuth2Settings oAuth2Settings, Action<IOAuth2Settings> updateOAuth2SettingsAction, CancellationToken cancellationToken)
        {
            // Both tokens must be present; null settings also fail here through the
            // null-conditional access.
            if (string.IsNullOrEmpty(oAuth2Settings?.RefreshToken) || string.IsNullOrEmpty(oAuth2Settings.AccessToken))
            {
                return new ServiceResult<bool>(false, Resource.Procore_AuthenticateLoginFailedMessage);
            }
            // Stored first so that a refresh triggered below reports its new tokens to the caller.
            this.updateOAuth2Settings = updateOAuth2SettingsAction;
            this.authorizationInfo = AuthorizationInfo.ToAuthorizationInfo(oAuth2Settings);
            // Valid saved tokens are used directly, with no network call.
            if (this.authorizationInfo.IsValid)
            {
                this.restClient.Authenticator = new JwtAuthenticator(this.authorizationInfo.GetAccessToken());
                return new ServiceResult<bool>(true, null);
            }
            return await this.UpdateAuthorization(cancellationToken);
        }

        private async Task<ServiceResult<bool>> UpdateAuthorization(string authorizationCode, Action<IOAuth2Settings> updateOAuth2SettingsAction, CancellationToken cancellationToken)
        {
            // An empty code fails without storing the callback.
            if (string.IsNullOrEmpty(authorizationCode))
            {
                return new ServiceResult<bool>(false, Resource.Procore_AuthenticateLoginFailedMessage);
            }
            this.updateOAuth2Settings = updateOAuth2SettingsAction;
            return await this.UpdateAuthorization(authorizationCode, cancellationToken);
        }

        /// <summary>
        /// A null dictionary clears authorization and invokes the callback with null, so stored
        /// settings are cleared as well; otherwise the new tokens replace the old ones.
        /// </summary>
        private void UpdateAuthorization(Dictionary<string, object> info)
        {
            if (info == null)
            {
                this.authorizationInfo = null;
                this.updateOAuth2Settings?.Invoke(null);
            }
            else
            {
                this.authorizationInfo = new AuthorizationInfo(info);
                this.restClient.Authenticator = new JwtAuthenticator(this.authorizationInfo.GetAccessToken());
                this.updateOAuth2Settings?.Invoke(AuthorizationInfo.ToOAuth2Settings(this.authorizationInfo));
            }
        }
    }
}
