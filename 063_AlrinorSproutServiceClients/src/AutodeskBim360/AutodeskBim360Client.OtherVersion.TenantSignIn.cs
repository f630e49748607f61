/*
 * Downloads BIM 360 files to disk, handles the OAuth2 sign-in callback, finds an item by file name
 * in a folder and builds the lazy API accessors. InitializeAccessors must run with
 * authorizationInfo set before the download and lookup methods, because they read the accessors
 * through .Value. GetAuthorizationCode parses the posted code and state, writes an HTML result
 * page back to the browser, and hands both values to the shared TenantPostDialog properties.
 * Failed HTTP status codes surface as WebException, while warning logging swallows its own errors.
 */
using Autodesk.Forge;
using Autodesk.Forge.Client;
using Autodesk.Forge.Model;

using Alrinor.Sprout.Core;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Clients.Common;
using Alrinor.Sprout.Service.Clients.Net;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;

using NLog;

using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.UI;

using IFoldersApi = Autodesk.Forge.IFoldersApi;
using IHubsApi = Autodesk.Forge.IHubsApi;
using IItemsApi = Autodesk.Forge.IItemsApi;
using IObjectsApi = Autodesk.Forge.IObjectsApi;
using IProjectsApi = Autodesk.Forge.IProjectsApi;
using IVersionsApi = Autodesk.Forge.IVersionsApi;
using Position = Autodesk.Forge.Model.Position;
using ViewState = Alrinor.Sprout.Service.Contracts.AutodeskBim360.ViewState;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    /// <summary>
    /// The client for communication with the Autodesk BIM 360 server.
    /// </summary>
    /// <seealso cref="IAutodeskBim360Client" />
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        #region Methods

        /// <summary>
        /// Acts only on a DynamicJsonResponse that has a "warnings" key; any other response object
        /// is ignored.
        /// </summary>
        private static void TryLogServiceWarnings(
          object response)
        {
            try
            {
                if (response is DynamicJsonResponse dynamicJsonResponse)
                {
                    // Logs one line per dictionary entry with the warnings value appended. For
                    // example, keys "data" and "warnings" with a non-null warnings value give two
                    // lines, one of them for the "warnings" key itself.
                    if (dynamicJsonResponse.Dictionary.TryGetValue("warnings", out var warnings))
                        foreach (var keyValuePair in dynamicJsonResponse.Dictionary)
                            if (warnings != null)
                                Logger.Warn("{0} \"{1}\" -> {2}", keyValuePair.Key, keyValuePair.Value, warnings);
                }
            }
            catch (Exception exception)
            {
                // Failures are logged and swallowed, so logging warnings can never break the call
                // that produced the response.
                Logger.Error(exception);
            }
        }

        #endregion

        #region IAutodeskBim360Client

        #region Methods

        /// <summary>
        /// ResourceHelper extracts the two GetObjectAsync parameters from the asset's Href and Url.
        /// Only 200 OK writes a file; any other status throws WebException.
        /// </summary>
        private async Task Download(
          Asset asset,
          string path,
          Func<string, bool> overwriteExistingFile)
        {
            using (var response = await objectsApi.Value.GetObjectAsync(
              ResourceHelper.ExtractObjectUriParameterValue(asset.Href), ResourceHelper.ExtractObjectUriParameterValue(asset.Url)))
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var responseStream = response.RawContent;

                    // overwriteExistingFile is asked only when the file already exists. If it
                    // returns false, the body is still read but copied into Stream.Null and
                    // discarded. Otherwise File.Create creates or truncates the file.
                    using (var stream =
              File.Exists(path) && !overwriteExistingFile(path) ? Stream.Null : File.Create(path))
                        responseStream.CopyTo(stream);
                }
                else
                {
                    throw new WebException($"The {nameof(Download)} method is not handled [{response.StatusCode}]");
                }
        }

        /// <summary>
        /// Asks the storage endpoint for the file with "chunked=true" and expects a 302 redirect.
        /// Any other status, including 200, throws WebException.
        /// </summary>
        private async Task Download(
          string path,
          string href,
          Func<string, bool> overwriteExistingFile)
        {
            using (var response =
            await projectsApi.Value.GetDownloadFromStorageV1Async(href, "chunked=true"))
                if (response.StatusCode == HttpStatusCode.Redirect)
                {
                    // The Location header carries the real download address, which WebClient then
                    // reads directly.
                    var location = response.Headers["Location"];
                    // The same overwrite rule as the asset overload applies: a declined overwrite
                    // sends the bytes to Stream.Null.
                    using (var stream = File.Exists(path) && !overwriteExistingFile(path) ? Stream.Null : File.Create(path))
                    using (var webClient = new WebClient())
                    using (var downloadStream = webClient.OpenRead(location))
                        downloadStream.CopyTo(stream);
                }
                else
                {
                    throw new WebException($"The {nameof(Download)} method is not handled [{response.StatusCode}]");
                }
        }

        /// <summary>
        /// Callback whose AsyncState is the State that carries the listener context. It reads the
        /// posted form, answers the browser with an HTML page and publishes the result through
        /// TenantPostDialog.
        /// </summary>
        private async void GetAuthorizationCode(
          IAsyncResult asyncResult)
        {
            var state = (State)asyncResult.AsyncState;

            using (var streamReader = new StreamReader(state.HttpListenerContext.Request.InputStream, Encoding.UTF8))
            using (var htmlTextWriter = new HtmlTextWriter(new StreamWriter(state.HttpListenerContext.Response.OutputStream)))
            {
                var authorizationCode = string.Empty;
                var state1 = string.Empty;
                    // The request body is read as UTF-8 and parsed as a URL-encoded form, so the
                    // code and state must arrive as posted form fields, not in the query string.
                    var rawPostData = streamReader.ReadToEnd();
                    var postParameters = HttpUtility.ParseQueryString(rawPostData, Encoding.UTF8);

                    authorizationCode = postParameters.GetFirstOrDefault("code");
                    state1 = postParameters.GetFirstOrDefault("state");

                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Html);
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Head);
                htmlTextWriter.AddAttribute(HtmlTextWriterAttribute.Rel, "stylesheet");
                htmlTextWriter.AddAttribute(HtmlTextWriterAttribute.Href, ResourceHelper.GetOAuth2InfoCssFilePath());
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Link);
                htmlTextWriter.RenderEndTag();
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Title);
                htmlTextWriter.Write(CommunicationService.DefaultConfiguration.AppfolioPageTitle);
                htmlTextWriter.RenderEndTag();
                htmlTextWriter.RenderEndTag();
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Body);
                htmlTextWriter.AddAttribute(HtmlTextWriterAttribute.Id, "container");
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Div);
                htmlTextWriter.AddAttribute(HtmlTextWriterAttribute.Id, "header");
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Div);
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.H1);
                // The header's H1 shows the failure title only when no code arrived; on success it
                // stays empty and the content block carries the title.
                htmlTextWriter.Write(string.IsNullOrWhiteSpace(authorizationCode) ? ResourceHelper.GetString("OAuth2HeaderFail") : string.Empty);
                htmlTextWriter.RenderEndTag();
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Hr);
                htmlTextWriter.RenderEndTag();
                htmlTextWriter.RenderEndTag();
                htmlTextWriter.AddAttribute(HtmlTextWriterAttribute.Id, "content");
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Div);

                // A null, empty or whitespace-only code counts as a failed sign-in.
                if (string.IsNullOrWhiteSpace(authorizationCode))
                {
                    // A blank code is normalized to null, so TenantPostDialog never receives an
                    // empty or whitespace code.
                    authorizationCode = null;

                    htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.H1);
                    htmlTextWriter.Write(ResourceHelper.GetString("OAuth2HeaderFail"));
                    htmlTextWriter.RenderEndTag();
                    htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.P);
                    htmlTextWriter.Write(ResourceHelper.GetString("OAuth2SubTitleFail"));
                    htmlTextWriter.RenderEndTag();
                    htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.P);
                    htmlTextWriter.Write(ResourceHelper.GetString("OAuth2Message2Fail"));
                    htmlTextWriter.RenderEndTag();
                }
                else
                {
                    htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.H1);
                    htmlTextWriter.Write(ResourceHelper.GetString("OAuth2Header"));
                    htmlTextWriter.RenderEndTag();
                    htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.P);
                    htmlTextWriter.Write(ResourceHelper.GetString("OAuth2SubTitle"));
                    htmlTextWriter.RenderEndTag();
                    htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.P);
                    htmlTextWriter.Write(ResourceHelper.GetString("OAuth2Message2"));
                    htmlTextWriter.RenderEndTag();
                }

                // This closing message appears on both the success and the failure page.
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.P);
                htmlTextWriter.Write(ResourceHelper.GetString("OAuth2Message3"));
                htmlTextWriter.RenderEndTag();

                // Closes the content div. The footer div is then opened and closed, followed by
                // the container div, body and html tags, in that order.
                htmlTextWriter.RenderEndTag();
                htmlTextWriter.AddAttribute(HtmlTextWriterAttribute.Id, "footer");
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Div);
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Hr);
                htmlTextWriter.RenderEndTag();
                htmlTextWriter.AddAttribute(HtmlTextWriterAttribute.Src, ResourceHelper.GetImageFilePath());
                htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Img);
                htmlTextWriter.RenderEndTag();
                htmlTextWriter.RenderEndTag();
                htmlTextWriter.RenderEndTag();
                htmlTextWriter.RenderEndTag();
                htmlTextWriter.RenderEndTag();

                // Both values are stored even on failure, so a null code with a possibly non-empty
                // state signals the failed attempt. The writer is disposed only after these
                // assignments, when the block ends.
                TenantPostDialog.AuthorizationCode = authorizationCode;
                TenantPostDialog.State = state1;
            }
        }

        /// <summary>
        /// Returns the Id of the folder item whose display name matches fileName, ignoring case. It
        /// returns null when nothing matches or the folder contents list is null, and throws on any
        /// non-200 status.
        /// </summary>
        private async Task<string> GetExistingItemId(
          string fileName,
          string projectId,
          string folderId)
        {
            string existingItemId = null;
            var response = await foldersApi.Value.GetFolderContentsAsync(projectId, folderId);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                // ForEach overwrites existingItemId on every match, so when several items share
                // the name, the last one in the listing wins.
                response.Data.Data?.Where(folderContentData => string.Equals(folderContentData.Attributes.DisplayName, fileName, StringComparison.OrdinalIgnoreCase))
                       .ToList()
                       .ForEach(folderContentData => existingItemId = folderContentData.Id);

                return existingItemId;
            }

            throw new WebException($"The {nameof(GetExistingItemId)} method is not handled [{response.StatusCode}]");
        }

        /// <summary>
        /// Each accessor becomes a Lazy wrapper only when authorizationInfo is set, and otherwise
        /// becomes null. The API object is created on the first .Value access, and a repeated call
        /// replaces every wrapper, dropping any instances already created.
        /// </summary>
        private void InitializeAccessors()
        {
            hubsApi = authorizationInfo != null ? new Lazy<IHubsApi>(CreateHubsApi) : null;
            projectsApi = authorizationInfo != null ? new Lazy<IProjectsApi>(CreateProjectsApi) : null;
            foldersApi = authorizationInfo != null ? new Lazy<IFoldersApi>(CreateFoldersApi) : null;
            itemsApi = authorizationInfo != null ? new Lazy<IItemsApi>(CreateItemsApi) : null;
            versionsApi = authorizationInfo != null ? new Lazy<IVersionsApi>(CreateVersionsApi) : null;
            objectsApi = authorizationInfo != null ? new Lazy<IObjectsApi>(CreateObjectsApi) : null;
        }

        #endregion

        #endregion
    }
}
