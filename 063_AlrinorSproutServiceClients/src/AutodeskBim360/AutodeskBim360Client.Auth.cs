/*
 * Handles the browser redirect of a three-legged sign-in: once the HTTP listener receives a
 * request, it writes a fixed HTML page back, reads an authorization code or error from the query
 * string, exchanges the code for a token and passes the token data, or null on failure, to the
 * callback stored as the async state. The finally block stops and closes the listener if it is
 * still listening.
 */
using System;
using System.Text;
using Alrinor.Sprout.Service.Clients.Properties;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client
    {
        /// <summary>
        /// Being async void, it cannot be awaited, so results reach the caller only through the
        /// callback.
        /// </summary>
        private async void StartHttpListener(IAsyncResult asyncResult)
        {
            var responseString = Resource.AutodeskBIM360_WebBrowserHeader + Resource.AutodeskBIM360_WebBrowserMessage;

            try
            {
                try
                {
                    // Returns without invoking the callback when listening has already ended.
                    if (!this.httpListener.IsListening)
                    {
                        return;
                    }

                    var context = this.httpListener.EndGetContext(asyncResult);
                    var code = context.Request.QueryString["code"];
                    // Encoding first lets ContentLength64 hold the byte count rather than the
                    // character count.
                    var buffer = Encoding.UTF8.GetBytes(responseString);

                    using (var response = context.Response)
                    {
                        response.ContentType = Resource.AutodeskBIM360_WebBrowserContent;
                        response.ContentLength64 = buffer.Length;
                        response.StatusCode = 200;
                        response.OutputStream.Write(buffer, 0, buffer.Length);

                        // The page is written even for an error reply, so the browser shows the
                        // same message either way.
                        if (context.Request.QueryString["error"] != null)
                        {
                            Logger.Error(context.Request.QueryString["error"]);
                            var errorCallback = (AuthorizationInfoDelegate) asyncResult.AsyncState;
                            errorCallback?.Invoke(null);
                            return;
                        }
                    }

                    if (string.IsNullOrEmpty(code))
                    {
                        var emptyCallback = (AuthorizationInfoDelegate) asyncResult.AsyncState;
                        emptyCallback?.Invoke(null);
                        return;
                    }

                    // The grant type and redirect URI follow the authorization-code exchange; the
                    // redirect URI must match the one used when the code was requested.
                    var tokenResponse = await ThreeLeggedApi.Value.GettokenAsyncWithHttpInfo(AuthorizationInfo.ClientId,
                        AuthorizationInfo.ClientSecret, "authorization_code", code, "http://localhost:3000/api/callback");

                    if (tokenResponse.StatusCode != 200)
                    {
                        // Thrown into the catch below, which logs it and invokes the callback with
                        // null.
                        throw new Exception("Request failed! (" + tokenResponse.StatusCode.ToString() + ")");
                    }

                    var callback = (AuthorizationInfoDelegate) asyncResult.AsyncState;
                    if (callback != null)
                    {
                        callback.Invoke(tokenResponse.Data);
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                    var callback = (AuthorizationInfoDelegate) asyncResult.AsyncState;
                    callback?.Invoke(null);
                }
            }
            finally
            {
                // Runs after the callback, so one redirect ends listening.
                if (this.httpListener.IsListening)
                {
                    this.httpListener.Stop();
                    this.httpListener.Close();
                }
            }
        }
    }
}
