namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using System.Windows.Navigation;
    using Caliburn.Micro;
    using Esri.ArcGISRuntime.Security;
    using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
    using Credential = Esri.ArcGISRuntime.Security.Credential;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    ///     View model for the OAuth sign in to the ArcGIS portal.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class ArcGISPortalAuthorizationViewModel : Screen, IOAuthAuthorizeHandler
    {
        /// <summary>
        /// The task completion source
        /// </summary>
        private TaskCompletionSource<IDictionary<string, string>> taskCompletionSource;

        /// <summary>
        /// The credential
        /// </summary>
        private Credential credential;

        /// <summary>
        /// The URI
        /// </summary>
        private Uri uri;

        /// <summary>
        /// The callback URI of the current authorization
        /// </summary>
        private Uri callbackUri;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ArcGISPortalAuthorizationViewModel" /> class.
        /// </summary>
        public ArcGISPortalAuthorizationViewModel()
        {
            this.DisplayImageKey = "SignIn";
            this.DisplayName = Resources.ArcGISOnline_Authorization_DisplayName;
        }

        /// <summary>
        /// Gets or sets the credential.
        /// </summary>
        /// <value>
        /// The credential.
        /// </value>
        public Credential Credential
        {
            get
            {
                return this.credential;
            }
            set
            {
                this.credential = value;
            }
        }

        /// <summary>
        /// Gets the URI.
        /// </summary>
        /// <value>
        /// The URI.
        /// </value>
        public Uri Uri
        {
            get
            {
                return this.uri;
            }
            private set
            {
                this.uri = value;
            }
        }

        /// <summary>
        /// Authorizes the asynchronous.
        /// </summary>
        /// <param name="serviceUri">The service URI.</param>
        /// <param name="authorizeUri">The authorize URI.</param>
        /// <param name="callbackUri">The callback URI.</param>
        /// <returns></returns>
        public Task<IDictionary<string, string>> AuthorizeAsync(Uri serviceUri, Uri authorizeUri, Uri callbackUri)
        {
            // Only one authorization may be pending; a second request while one is open gets null
            // instead of a task.
            if (this.taskCompletionSource != null)
            {
                return null;
            }

            this.taskCompletionSource = new TaskCompletionSource<IDictionary<string, string>>();
            this.callbackUri = callbackUri;

            // The browser source must change on the UI thread, so the page is shown later while
            // the caller awaits the task at once.
            Execute.OnUIThreadAsync(() => this.Authorize(authorizeUri));
            return this.taskCompletionSource.Task;
        }

        /// <summary>
        /// Handles the navigation of the browser and completes the authorization when the callback is reached.
        /// </summary>
        /// <param name="navigatingCancelEventArgs">The <see cref="NavigatingCancelEventArgs" /> instance containing the event data.</param>
        public void OnBrowserNavigating(NavigatingCancelEventArgs navigatingCancelEventArgs)
        {
            var uri = navigatingCancelEventArgs.Uri;
            if (uri == null)
            {
                return;
            }

            var requestUrl = uri.AbsoluteUri;
            if (string.IsNullOrEmpty(requestUrl))
            {
                return;
            }

            // decode the result
            if (this.taskCompletionSource == null)
            {
                return;
            }

            // Only https navigations can complete the flow; any other scheme lets the browser
            // carry on.
            if (!navigatingCancelEventArgs.Uri.AbsoluteUri.StartsWith("https://", StringComparison.InvariantCulture))
            {
                return;
            }

            if (!this.IsCallbackUri(uri))
            {
                return;
            }

            // Cancelling keeps the browser from loading the callback address, which is only a
            // carrier for the tokens.
            navigatingCancelEventArgs.Cancel = true;

            // The field is cleared before the result is set, so a continuation that starts a new
            // authorization sees no pending one.
            var taskCompletionSource = this.taskCompletionSource;
            this.taskCompletionSource = null;
            taskCompletionSource.SetResult(DecodeParameters(uri));
        }

        /// <summary>
        /// Called when an activation of a screen occurs.
        /// </summary>
        protected override async void OnActivate()
        {
            base.OnActivate();

            // Existing credentials are dropped and this instance becomes the handler, so the sign
            // in page is always shown again.
            this.Reset();
            try
            {
                var governor = SettingGovernor.Get<Alrinor.Sprout.Dom.Persistence.Settings.ServiceSettings>();
                this.Credential = await ArcGISPortalAuthorization.AuthorizeAndUpdateSettings(governor);
            }
            catch (Exception)
            {
                // Any failure, including cancellation on close, leaves the screen without a
                // credential.
                this.Credential = null;
            }

            // The screen closes itself whether sign in worked or failed.
            this.CloseScreen(null);
        }

        /// <summary>
        /// Called when a screen is deactivated.
        /// </summary>
        /// <param name="close">Indicates whether this instance will be closed.</param>
        protected override void OnDeactivate(bool close)
        {
            if (close)
            {
                // Closing before the callback cancels the pending task and drops any partial
                // credentials.
                if (this.taskCompletionSource != null && !this.taskCompletionSource.Task.IsCompleted)
                {
                    this.Credential = null;
                    this.taskCompletionSource.SetCanceled();
                    AuthenticationManager.Current.RemoveAllCredentials();
                }

                this.taskCompletionSource = null;
            }

            base.OnDeactivate(close);
        }

        /// <summary>
        /// Decodes the parameters.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <returns></returns>
        private static IDictionary<string, string> DecodeParameters(Uri uri)
        {
            // We need to support getting the response from either the fragment (#) or querystring (?) depending on
            // where we are in the OAuth flow
            var response = string.Empty;
            // Substring(1) strips the leading '#' or '?'; the fragment wins when both are present.
            if (!string.IsNullOrEmpty(uri.Fragment))
            {
                response = uri.Fragment.Substring(1);
            }
            else if (!string.IsNullOrEmpty(uri.Query))
            {
                response = uri.Query.Substring(1);
            }

            var data = new Dictionary<string, string>();
            // Only the first value after '=' is kept, so "a=b=c" gives a = "b"; a duplicate name
            // makes Add throw.
            foreach (var keyValue in response.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The name is not unescaped, only the value; "token=a%20b" gives token = "a b".
                var keyValuePair = keyValue.Split('=');

                var parameterName = keyValuePair[0];
                var parameterValue = string.Empty;

                if (keyValuePair.Length > 1)
                {
                    parameterValue = Uri.UnescapeDataString(keyValuePair[1]);
                }

                data.Add(parameterName, parameterValue);
            }

            return data;
        }

        /// <summary>
        /// Determines whether the specified URI is the callback URI of the current authorization.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <returns><c>true</c> if the URI points to the callback; otherwise <c>false</c>.</returns>
        private bool IsCallbackUri(Uri uri)
        {
            var callback = this.callbackUri;
            // A relative or missing callback never matches, so the navigation is not taken as the
            // end of the flow.
            if (callback == null || !callback.IsAbsoluteUri || !uri.IsAbsoluteUri)
            {
                return false;
            }

            // Query and fragment are left out of the comparison because they carry the returned
            // tokens.
            return Uri.Compare(
                uri,
                callback,
                UriComponents.SchemeAndServer | UriComponents.Path,
                UriFormat.Unescaped,
                StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Authorizes the specified authorize URI.
        /// </summary>
        /// <param name="authorizeUri">The authorize URI.</param>
        private void Authorize(Uri authorizeUri)
        {
            this.Uri = authorizeUri;
            // The property is raised by hand because the setter does not notify.
            this.NotifyOfPropertyChange("Uri");
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        private void Reset()
        {
            this.Credential = null;
            AuthenticationManager.Current.RemoveAllCredentials();
            AuthenticationManager.Current.RegisterServer(ArcGISPortalAuthorization.ServerInfo);
            AuthenticationManager.Current.OAuthAuthorizeHandler = this;
        }
    }
}
