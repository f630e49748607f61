/*
 * Serves the admin page for user-interface preferences. Index loads configuration entries, the two
 * stored PDF documents, themes and the inconsistency record count into one view model and renders
 * the Index view. The POST SaveAll checks the uploaded PDFs and the theme form data, then writes
 * map and threshold configuration, stores or deletes documents and, under one license flag,
 * uploads an inconsistency file. It then reloads themes, updates the session's active theme and
 * reinitializes Application before rendering the same view again. ValidateMapProviderAsync is a
 * separate JSON endpoint that probes a tile or WMS server, optionally with Basic or Digest
 * credentials, and reports CORS, projection and reachability issues.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Models.Settings;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using NLog;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers.Settings
{
    /// <summary>
    /// Every action needs one of these roles; SaveAll and ValidateMapProviderAsync add their own
    /// MasterAdmin attribute on top of this one.
    /// </summary>
    [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
    public sealed class UserInterfacePreferencesController : SbcAdminControllerBase
    {
        /// <summary>
        /// Form field names for the uploaded files. They are also used as ModelState keys, so each
        /// validation error attaches to its matching input.
        /// </summary>
        public const string SapInconsistencyInput = "SapInconsistencyInput";
        public const string TermsOfUseFileInput = "TermsOfUseFile";
        public const string PrivacyNoticeFileInput = "PrivacyNoticeFile";

        private static readonly NLog.ILogger Log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Handed to ThemesUtility when themes are added or modified.
        /// </summary>
        private readonly IHostingEnvironment _hostingEnvironment;

        /// <summary>
        /// Used after a save to rebuild the bundle for the active theme.
        /// </summary>
        private readonly IBundleProvider _bundleProvider;

        public UserInterfacePreferencesController(IHostingEnvironment hostingEnvironment, IBundleProvider bundleProvider)
        {
            _hostingEnvironment = hostingEnvironment;
            _bundleProvider = bundleProvider;
        }

        /// <summary>
        /// The optional page value selects the tab to show. It is stored both on HttpContext and in
        /// TempData.
        /// </summary>
        public ActionResult Index([FromQuery] string? page = default)
        {
            ViewBag.Languages = HttpContext.GetLanguageDictionary();
			ViewBag.LogSizeDictionary = this.GetLogSizeDictionary();

            var configuration = ApiRepository.GetConfiguration();

            // The cast avoids copying when the repository already returned an array.
            var viewModel =
                new UserInterfacePreferencesViewModel(
                    configuration as ConfigurationEntity[] ?? configuration.ToArray(),
                    Lang);

            SetInconsistencyData(viewModel);

            // Both lookups run lazily while the foreach enumerates. A document type with nothing
            // stored yields null and is filtered out, so its file name stays unset in the view
            // model.
            IEnumerable<Document> documents = new DocumentContentType[]
                {
                    DocumentContentType.PrivacyNotice,
                    DocumentContentType.TermsOfUse
                }
                .Select(x => ApiRepository.GetDocumentByDocumentType(x))
                .Where(x => x != null);

            foreach (var document in documents)
            {
                // Switches on the returned document's own type rather than on the type that was
                // requested.
                switch (document.DocumentType)
                {
                    case DocumentContentType.PrivacyNotice:
                        viewModel.Documents.PrivacyNoticeFileName = document.DocumentName;
                        break;
                    case DocumentContentType.TermsOfUse:
                        viewModel.Documents.TermsOfUseFileName = document.DocumentName;
                        break;
                }
            }

            // The same list feeds both the theme list and the dictionary built from it.
            var themes = ApiRepository.GetThemes(sessionToken: SessionToken).EnsureNewCustomTheme();

            viewModel.CorporateDesign.Themes = new ThemeViewModel
            {
                ThemesList = themes,
                ThemesDictionary = GetThemesDictionary(themes)
            };

            ViewBag.UserRole = Session.UserPrivileges;
            // False marks a first render; SaveAll sets it to true when it renders the same view.
            ViewBag.isPostback = false;
            
            HttpContext.SetCurrentTab(page);
            TempData["currentTab"] = page;

            return View("~/Areas/Admin/Views/UIPreferences/Index.cshtml", viewModel);
        }

        /// <summary>
        /// A GET to SaveAll saves nothing and only redirects to Index.
        /// </summary>
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult SaveAll()
        {
            return this.RedirectToAction("Index");
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult SaveAll([FromForm] UserInterfacePreferencesViewModel model)
        {
            // Files are read from the raw form by name, not through model binding. Either one is
            // null when its field was not posted.
            var privacyNoticeFile = Request.Form.Files[PrivacyNoticeFileInput];
            var termsOfUseFile = Request.Form.Files[TermsOfUseFileInput];

            // Errors are added before theme parsing, so the IsValid check below covers both the
            // file checks and the theme checks.
            foreach (var error in ValidateRequestFiles(privacyNoticeFile, termsOfUseFile))
            {
                this.ModelState.AddModelError(error.input, Lang.Raw(error.resourceKey));
            }

            // The theme list starts empty and ToThemesModel fills it from the request. It also
            // reports validation problems into ModelState and returns the themes to save and the
            // selected theme.
            model.CorporateDesign.Themes = new ThemeViewModel { ThemesList = new List<ThemeModel>() };
            ThemesUtility.ToThemesModel(ModelState, Lang, Request, model.CorporateDesign.Themes, null, out var newSaveThemes, out var selectedTheme);

            // Needed on every path, because the view is re-rendered whether or not the save
            // succeeds.
            ViewBag.LogSizeDictionary = this.GetLogSizeDictionary();
            
            // When validation fails, nothing is persisted and the posted model is shown again with
            // its errors.
            if (ModelState.IsValid)
            {
                // Runs before the configuration is built, because CustomServerAddress below reads
                // WmsServerAddress.
                model.Maps.UpdateWmsServerAddressUrl(Application);

                // Numbers use the invariant culture, so 8.5 is stored as "8.5" and never as "8,5"
                // under the request culture. CustomServerAddress falls back to TileServerAddress
                // when WmsServerAddress is null or empty.
                var configuration = new ConfigurationEntity[]
                {
                    new ConfigurationEntity { Key = "MapOriginLong", Value = model.Maps.MapOriginLong.ToString(CultureInfo.InvariantCulture) },
                    new ConfigurationEntity { Key = "MapOriginLat", Value = model.Maps.MapOriginLat.ToString(CultureInfo.InvariantCulture) },
                    new ConfigurationEntity { Key = "MapOriginZoom", Value = model.Maps.MapOriginZoom.ToString(CultureInfo.InvariantCulture) },
                    new ConfigurationEntity { Key = "MapSatelliteImagery", Value = ((int) model.Maps.SatelliteMapAvailability).ToString(CultureInfo.InvariantCulture) },
                    new ConfigurationEntity { Key = "BackgroundMapService", Value = model.Maps.BackgroundMap },
                    new ConfigurationEntity { Key = "CustomServerAddress", Value = string.IsNullOrEmpty(model.Maps.WmsServerAddress) ? model.Maps.TileServerAddress : model.Maps.WmsServerAddress },
                    new ConfigurationEntity { Key = "WmsMapLayer", Value = model.Maps.WmsMapLayer },
                    new ConfigurationEntity { Key = "MapAttribution", Value = model.Maps.MapAttribution },
                    new ConfigurationEntity { Key = "MapAttributionLink", Value = model.Maps.MapAttributionLink },
                    new ConfigurationEntity { Key = "MapProviderUsername", Value = model.Maps.MapProviderUsername },
                    new ConfigurationEntity { Key = "MapProviderPassword", Value = model.Maps.MapProviderPassword },
                    new ConfigurationEntity { Key = "ThresholdRed", Value = model.Threshold.ThresholdRedValue.ToString(CultureInfo.InvariantCulture) },
                    new ConfigurationEntity { Key = "ThresholdGreen", Value = model.Threshold.ThresholdGreenValue.ToString(CultureInfo.InvariantCulture) },
                };
                
                // Read before UpdateConfiguration, so the comparison below sees the stored values
                // rather than the new ones.
                var currentConfiguration = ApiRepository.GetConfiguration();
                var enumerable = currentConfiguration as ConfigurationEntity[] ?? currentConfiguration.ToArray();
                
                // MapOriginLastUpdate is refreshed only when longitude, latitude or zoom changed
                // as strings.
                if (MapZoomChanged(enumerable, configuration))
                {
                    Application.MapOriginLastUpdate = JsonHelper.GetJsNow();
                }
                
                ApiRepository.UpdateConfiguration(configuration, SessionToken);

                // Themes are written after the configuration.
                ThemesUtility.AddNewTheme(selectedTheme, ApiRepository, SessionToken, _hostingEnvironment, Application);
                ThemesUtility.ModifyExistingThemes(newSaveThemes, ApiRepository, _hostingEnvironment, SessionToken, Application);

                // A non-empty upload replaces the stored document. Without an upload, a posted
                // file name of null deletes the stored document, and any other name leaves it
                // untouched.
                if (privacyNoticeFile != null && privacyNoticeFile.Length > 0)
                {
                    this.SaveDocument(privacyNoticeFile, DocumentContentType.PrivacyNotice);
                    model.Documents.PrivacyNoticeFileName = Path.GetFileName(privacyNoticeFile.FileName);
                }
                else if (model.Documents.PrivacyNoticeFileName == null)
                {
                    ApiRepository.DeleteDocumentByDocumentType(SessionToken, DocumentContentType.PrivacyNotice);
                }

                if (termsOfUseFile != null && termsOfUseFile.Length > 0)
                {
                    this.SaveDocument(termsOfUseFile, DocumentContentType.TermsOfUse);
                    model.Documents.TermsOfUseFileName = Path.GetFileName(termsOfUseFile.FileName);
                }
                else if (model.Documents.TermsOfUseFileName == null)
                {
                    ApiRepository.DeleteDocumentByDocumentType(SessionToken, DocumentContentType.TermsOfUse);
                }

                // The inconsistency upload is handled only when Application.IsSmartNetLicense is
                // true.
                if (Application.IsSmartNetLicense)
                {
                    var sapInconsistencyInput = Request.Form.Files[SapInconsistencyInput];
                    var somethingWasNotProcessed = false;

                    // The file is uploaded only when its first line matches the expected header.
                    // IDs the upload reports as missing or duplicated are joined for display; for
                    // example NotExisting {"A","B"} becomes "A; B".
                    if (sapInconsistencyInput != null && sapInconsistencyInput.Length > 0)
                    {
                        if (IsThisProperSapFile(sapInconsistencyInput))
                        {
                            var uploadResult = ApiRepository.UploadSapInconsistency(SessionToken, UsersUtility.FileToBytes(sapInconsistencyInput));
                            somethingWasNotProcessed = uploadResult.NotExisting.Length + uploadResult.Duplicated.Length > 0;
                            if (uploadResult.NotExisting.Length != 0)
                            {
                                ViewBag.nonExistingSubscriptionIDs = String.Join("; ", uploadResult.NotExisting);
                            }

                            if (uploadResult.Duplicated.Length != 0)
                            {
                                ViewBag.duplicatedSubscriptionIDs = String.Join("; ", uploadResult.Duplicated);
                            }
                        }
                        else
                        {
                            ModelState.AddModelError(SapInconsistencyInput, Lang.Raw("IDS_CONFIGURATION_SAP_INCORRECT_FILE"));
                        }
                    }
                    else if (model.Documents.DeleteSapInconsistencyData)
                    {
                        ApiRepository.UploadSapInconsistency(SessionToken, null);
                    }

                    // The record count is reloaded after the upload or delete, and the check below
                    // reads it.
                    this.SetInconsistencyData(model);

                    // Adds the no-records error in two cases. First, a file with a valid header
                    // was uploaded, nothing was rejected, and the stored count is still 0. Second,
                    // a file with a name but zero length was posted; the upload branch above
                    // skipped that file.
                    if (((!ModelState.ContainsKey(SapInconsistencyInput) &&
                          sapInconsistencyInput != null &&
                          sapInconsistencyInput.Length > 0 &&
                          !somethingWasNotProcessed &&
                          model.Documents.SapInconsistencyNoOfRecords == 0)) ||
                        (sapInconsistencyInput != null
                        && !string.IsNullOrEmpty(sapInconsistencyInput.FileName)
                        && sapInconsistencyInput.Length == 0))
                    {
                        ModelState.AddModelError("", Lang.Raw("IDS_CONFIGURATION_VIEW_SAP_INCONSISTENTY_NO_RECORDS_IN_FILE"));
                    }
                }

                // ModelState is checked again because the inconsistency step above may have added
                // errors.
                if (ModelState.IsValid)
                {
                    NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));
                }

                // Themes are reloaded from the repository, so the view shows the stored state
                // rather than the posted one.
                var savedThemes = ApiRepository.GetThemes(sessionToken: SessionToken).EnsureNewCustomTheme();
                model.CorporateDesign.Themes = new ThemeViewModel
                {
                    ThemesList = savedThemes,
                    ThemesDictionary = GetThemesDictionary(savedThemes)
                };

                var activeTheme = savedThemes.FirstOrDefault(x => x.IsThemeMarkedActive);
                // The session gets an empty theme id when no theme is marked active or when the
                // active one has the default-theme flag set.
                Session.ActiveThemeId = activeTheme is null or { IsAlrinorSBCDefaultTheme: true } ? string.Empty : activeTheme.ThemeId;

                // Called only after every write in this branch has been made.
                Application.Initialize(ApiRepository, null);

                if (activeTheme != null)
                {
                    // The bundle is built for any active theme, including the default one whose
                    // session id was set to empty.
                    ThemesUtility.CreateThemeBundle(activeTheme.ThemeId, _bundleProvider);
                }
            }

            // Runs on both the valid and invalid paths. On the invalid path, ThemesList still
            // holds what ToThemesModel parsed from the request.
            ViewBag.isPostback = true;
            ViewBag.UserRole = Session.UserPrivileges;
            ViewBag.Languages = HttpContext.GetLanguageDictionary();
            // Rebuilt from whatever list the model holds now: the reloaded themes after a valid
            // save, or the list parsed from the request after a failed one.
            model.CorporateDesign.Themes.ThemesDictionary = GetThemesDictionary(model.CorporateDesign.Themes.ThemesList);

            return View("~/Areas/Admin/Views/UIPreferences/Index.cshtml", model);
        }

        /// <summary>
        /// Yields at most one error per file. Null or empty files are skipped, because `?.Length
        /// &gt; 0` is false for both. Format is checked before size, so the 4194304-byte (4 × 1024
        /// × 1024) limit applies only to files that pass the PDF check. For example, a genuine
        /// 5,000,000-byte PDF gets the size error, and a file sent as application/pdf without the
        /// %PDF start gets the format error.
        /// </summary>
        private static IEnumerable<(string input, string resourceKey)> ValidateRequestFiles(
            IFormFile? privacyNoticeFile,
            IFormFile? termsOfUseFile)
        {
            if (privacyNoticeFile?.Length > 0)
            {
                if (privacyNoticeFile.ContentType != "application/pdf" || !HasPdfSignature(privacyNoticeFile))
                {
                    yield return (PrivacyNoticeFileInput, "IDS_SETTINGS_INVALID_FORMAT_PRIVACY_NOTICE");
                }
                else if (privacyNoticeFile.Length > 4194304)
                {
                    yield return (PrivacyNoticeFileInput, "IDS_SETTINGS_MAX_SIZE_LIMIT_REACHED_PRIVACY_NOTICE");
                }
            }

            if (termsOfUseFile?.Length > 0)
            {
                if (termsOfUseFile.ContentType != "application/pdf" || !HasPdfSignature(termsOfUseFile))
                {
                    yield return (TermsOfUseFileInput, "IDS_SETTINGS_INVALID_FORMAT_TERMS_OF_USE");
                }
                else if (termsOfUseFile.Length > 4194304)
                {
                    yield return (TermsOfUseFileInput, "IDS_SETTINGS_MAX_SIZE_LIMIT_REACHED_TERMS_OF_USE");
                }
            }
        }

        /// <summary>
        /// Decodes the first four characters as UTF-8 and compares them to "%PDF". A shorter file
        /// leaves '\0' in the buffer, so the comparison fails. Any read error also returns false.
        /// </summary>
        private static bool HasPdfSignature(IFormFile formFile)
        {
            using (var stream = formFile.OpenReadStream())
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                try
                {
                    var buffer = new char[4];
                    reader.ReadBlock(buffer, 0, buffer.Length);
                    return new string(buffer) == "%PDF";
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns 404 when no document of that type is stored. Otherwise the bytes are wrapped in
        /// a MemoryStream, and FileStreamResult disposes that stream after writing the response.
        /// </summary>
        public ActionResult ViewDocument([FromQuery] DocumentContentType documentType)
        {
            var document = ApiRepository.GetDocumentByDocumentType(documentType);

            if (document == null)
            {
                return NotFound();
            }

            Response.Clear();
            Response.ContentType = "application/pdf";

            var steam = new MemoryStream(document.Content);

            return new FileStreamResult(steam, "application/pdf");
        }

        /// <summary>
        /// IsLoginPagePreview chooses between the login-page preview view and the general preview
        /// view.
        /// </summary>
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult Preview([FromQuery] ThemePreviewModel model)
        {
            if (!model.IsLoginPagePreview)
            {
                return View("~/Areas/Admin/Views/UIPreferences/Preview.cshtml", model);
            }
            else
            {
                return View("~/Areas/Admin/Views/UIPreferences/LoginPagePreview.cshtml", model);
            }
        }

        /// <summary>
        /// Probes the configured map provider and returns a MapProviderViewModel holding either
        /// IsSuccessful or a list of ValidationIssues. Every exception is caught and reported as
        /// ProviderNotReachable.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public async Task<JsonResult> ValidateMapProviderAsync([FromBody] ValidateMapProviderViewModel model)
        {
            var mapProviderVM = new MapProviderViewModel();

            var requestUrl = model.MapProviderUrl;

            // Tile placeholders are replaced by 1 so that a concrete tile is requested; for
            // example "tiles/{z}/{x}/{y}.png" becomes "tiles/1/1/1.png".
            if (model.MapProviderMode == "CustomTileServer")
            {
                requestUrl = model.MapProviderUrl.Replace("{z}", "1").Replace("{y}", "1").Replace("{x}", "1");
            }

            try
            {
                HttpResponseMessage response;
                using (var client = new HttpClient())
                {
                    // Digest mode first sends an unauthenticated GET to obtain the
                    // WWW-Authenticate challenge, then builds the header from it, and the final
                    // GET below sends it. Basic mode sends base64 of "username:password".
                    if (IsRequestWithCredentials(model.Username, model.Password))
                    {
                        if (model.DigestAuth)
                        {
                            response = await client.GetAsync(requestUrl);
                            var authenticateHeader = response.Headers.WwwAuthenticate?.ToString();
                            var digest = GenerateDigestHeaders(authenticateHeader, requestUrl, model.Username, model.Password);
                            // GenerateDigestHeaders returns null when the challenge names an
                            // algorithm other than MD5.
                            if (digest is null)
                            {
                                mapProviderVM.ValidationIssues.Add(MapProviderValidationCodes.DigestAuthenticationAlgorithmNotSupported);
                            }

                            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Digest", digest);
                        }
                        else
                        {
                            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", HashEncodingHelper.EncodeBase64(model.Username + ":" + model.Password));
                        }
                    }

                    // The client is disposed after this call; only the response is used
                    // afterwards.
                    response = await client.GetAsync(requestUrl);
                }

                switch (response.StatusCode)
                {
                    // With credentials, 401 means they were rejected. Without credentials, the
                    // challenge header tells which scheme the server wants: Basic when it starts
                    // with "Basic", otherwise Digest, including when the header is absent and
                    // Convert.ToString gives an empty string.
                    case HttpStatusCode.Unauthorized:
                        if (IsRequestWithCredentials(model.Username, model.Password))
                        {
                            mapProviderVM.ValidationIssues.Add(MapProviderValidationCodes.CredentialsWrong);
                            break;
                        }

                        var authenticateHeader = Convert.ToString(response.Headers.WwwAuthenticate);
                        mapProviderVM.AuthenticationMethod = authenticateHeader.StartsWith("Basic") ? "Basic" : "Digest";
                        break;
                    // CORS headers are checked only when credentials were sent. WMS layers are
                    // parsed only in CustomWmsServer mode and only when CORS passed. Success
                    // returns at once.
                    case HttpStatusCode.OK:
                        var hasValidationIssues = false;
                        var hasCorsIssues = false;
                        if (IsRequestWithCredentials(model.Username, model.Password))
                        {
                            hasCorsIssues = ValidateCorsHeaders(mapProviderVM, response, model.DigestAuth);
                        }

                        if (model.MapProviderMode == "CustomWmsServer" && !hasCorsIssues)
                        {
                            hasValidationIssues = !await ExtractLayersAsync(mapProviderVM, response);
                        }

                        if (!hasCorsIssues && !hasValidationIssues)
                        {
                            mapProviderVM.IsSuccessful = true;
                            return Json(mapProviderVM);
                        }

                        break;

                    // Any status other than 401 or 200 is reported as unreachable.
                    default:
                        mapProviderVM.ValidationIssues.Add(MapProviderValidationCodes.ProviderNotReachable);
                        break;
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "Could not validate prerequest");
                mapProviderVM.ValidationIssues.Add(MapProviderValidationCodes.ProviderNotReachable);
            }

            return Json(mapProviderVM);
        }

        /// <summary>
        /// Path.GetFileName drops any directory part of the client-supplied name. The document is
        /// updated when one of that type already exists and added otherwise.
        /// </summary>
        private void SaveDocument(IFormFile file, DocumentContentType documentType)
        {
            var document = new Document
            {
                DocumentName = Path.GetFileName(file.FileName),
                DocumentType = documentType,
                CreatedByUserId = CurrentUserId,
                Content = UsersUtility.FileToBytes(file),
            };

            if (ApiRepository.GetDocumentByDocumentType(documentType) != null)
            {
                ApiRepository.UpdateDocument(SessionToken, document);
            }
            else
            {
                ApiRepository.AddDocument(SessionToken, document);
            }
        }

        /// <summary>
        /// Only the first line is read. It must equal the expected column header, ignoring case. An
        /// empty file gives a null line, so the check returns false.
        /// </summary>
        private static bool IsThisProperSapFile(IFormFile sapFile)
        {
            string firstLine;
            using (var stream = sapFile.OpenReadStream())
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                firstLine = reader.ReadLine();
            }

            return "SubscriptionID;SubscriptionOwner;ArticleNumber;SalesOrganisation;RenewalDate".Equals(firstLine, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Treats the response body as WMS capabilities XML. Setting XmlResolver to null keeps Load
        /// from fetching external resources. The root element's namespace is bound to the prefix
        /// "a" because XPath cannot match default-namespace elements without a prefix.
        /// </summary>
        private static async Task<bool> ExtractLayersAsync(MapProviderViewModel mapProviderViewModel, HttpResponseMessage response)
        {
            try
            {
                var xmlStream = await response.Content.ReadAsStreamAsync();
                var xmlDoc = new XmlDocument { XmlResolver = null };
                xmlDoc.Load(xmlStream);
                var nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
                if (xmlDoc.DocumentElement != null)
                {
                    nsmgr.AddNamespace("a", xmlDoc.DocumentElement.NamespaceURI);
                }

                // Accepts the provider when a first Layer child declares EPSG:3857 through a CRS
                // or SRS element or through a BoundingBox attribute of either name.
                if (xmlDoc.SelectNodes("//a:Layer[1]/a:CRS[text() = 'EPSG:3857']", nsmgr)?.Count > 0 ||
                    xmlDoc.SelectNodes("//a:Layer[1]/a:BoundingBox[@CRS = 'EPSG:3857']", nsmgr)?.Count > 0 ||
                    xmlDoc.SelectNodes("//a:Layer[1]/a:SRS[text() = 'EPSG:3857']", nsmgr)?.Count > 0 ||
                    xmlDoc.SelectNodes("//a:Layer[1]/a:BoundingBox[@SRS = 'EPSG:3857']", nsmgr)?.Count > 0)
                {
                    // Every Layer with both Name and Title is added as (name, title); a Layer
                    // missing either one is skipped.
                    var layers = xmlDoc.SelectNodes("//a:Layer", nsmgr);
                    if (layers != null)
                    {
                        foreach (XmlNode layer in layers)
                        {
                            var titleNode = layer.SelectSingleNode("a:Title", nsmgr);
                            var nameNode = layer.SelectSingleNode("a:Name", nsmgr);
                            if (titleNode != null && nameNode != null)
                            {
                                mapProviderViewModel.Layers.Add(Tuple.Create(nameNode.InnerText, titleNode.InnerText));
                            }
                        }
                    }
                }
                else
                {
                    mapProviderViewModel.ValidationIssues.Add(MapProviderValidationCodes.ProjectionNotSupported);
                    return false;
                }
            }
            catch (Exception)
            {
                mapProviderViewModel.ValidationIssues.Add(MapProviderValidationCodes.WmsProviderXmlNotCompliant);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds one validation issue per missing CORS permission and returns true when any was
        /// added.
        /// </summary>
        private bool ValidateCorsHeaders(MapProviderViewModel mapProviderViewModel, HttpResponseMessage response, bool usesDigestAuthentication)
        {
            var missingCorsProviderAccessKeyHeader = true;
            var missingCorsProviderAllowOriginHeader = true;
            var wwwAuthenticateAccessKeyHeader = false;

            // Allow-Headers must list "authorization", compared case-insensitively.
            if (response.Headers.TryGetValues("Access-Control-Allow-Headers", out var allowHeaders))
            {
                foreach (var header in allowHeaders)
                {
                    if (header.ToLower() == "authorization")
                    {
                        missingCorsProviderAccessKeyHeader = false;
                    }
                }
            }

            if (response.Headers.TryGetValues("Access-Control-Allow-Origin", out var allowOrigin))
            {
                foreach (var allowOriginValue in allowOrigin)
                {
                    // An origin counts as allowed when it is "*" or starts with this request's
                    // scheme and host.
                    if (allowOriginValue.StartsWith(Request?.Scheme + "://" + Request?.Host.Host) || allowOriginValue.Equals("*"))
                    {
                        missingCorsProviderAllowOriginHeader = false;
                    }
                }
            }

            // Exposure of WWW-Authenticate is required only in Digest mode, where its absence is
            // reported as AuthenticationNotExposed.
            if (usesDigestAuthentication && response.Headers.TryGetValues("Access-Control-Expose-Headers", out var exposeHeaders))
            {
                foreach (var header in exposeHeaders)
                {
                    if (header.ToLower().Contains("www-authenticate"))
                    {
                        wwwAuthenticateAccessKeyHeader = true;
                    }
                }
            }

            if (missingCorsProviderAccessKeyHeader)
            {
                mapProviderViewModel.ValidationIssues.Add(MapProviderValidationCodes.CorsAuthenticationNotAllowed);
            }

            if (missingCorsProviderAllowOriginHeader)
            {
                mapProviderViewModel.ValidationIssues.Add(MapProviderValidationCodes.CorsOriginNotSet);
            }

            if (usesDigestAuthentication && !wwwAuthenticateAccessKeyHeader)
            {
                mapProviderViewModel.ValidationIssues.Add(MapProviderValidationCodes.AuthenticationNotExposed);
            }

            return missingCorsProviderAccessKeyHeader | missingCorsProviderAllowOriginHeader || (usesDigestAuthentication && !wwwAuthenticateAccessKeyHeader);
        }

#pragma warning disable SA1204
        /// <summary>
        /// Both values must be non-empty; a username without a password counts as no credentials.
        /// </summary>
        private static bool IsRequestWithCredentials(string username, string password)
#pragma warning restore SA1204
        {
            return !(string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password));
        }

        /// <summary>
        /// Splits the challenge on commas and strips quotes and backslashes from each part. The
        /// nonce keeps every character after "nonce=", so any '=' inside it survives. Realm, qop
        /// and algorithm keep only the text between the first and second '='. When no algorithm is
        /// given, MD5 is assumed and the algorithm field is left empty.
        /// </summary>
        private static string GenerateDigestHeaders(string digestAuthenticationHeaders, string uri, string username, string password)
        {
            var path = new Uri(uri).LocalPath;
            var headers = digestAuthenticationHeaders.Split(',');
            var nonce = string.Empty;
            var realm = string.Empty;
            var qop = string.Empty;
            var algorithm = string.Empty;
            var md5Algorithm = true;
            foreach (var header in headers)
            {
                var tmpLine = header.Trim().Replace("\\", string.Empty).Replace("\"", string.Empty);
                if (tmpLine.StartsWith("nonce"))
                {
                    nonce = tmpLine.Replace("nonce=", string.Empty);
                }

                if (tmpLine.Contains("realm"))
                {
                    realm = tmpLine.Split('=')[1];
                }

                if (tmpLine.StartsWith("qop"))
                {
                    qop = tmpLine.Split('=')[1];
                }

                if (tmpLine.StartsWith("algorithm"))
                {
                    algorithm = tmpLine.Split('=')[1];
                    if (algorithm.ToLower() != "md5")
                    {
                        md5Algorithm = false;
                    }
                }
            }

            if (!md5Algorithm)
            {
                return null;
            }

            // The response is MD5(HA1:nonce:00000001:cnonce:qop:HA2), where HA1 is
            // MD5(user:realm:password) and HA2 is MD5("GET:" + path). The nonce count is fixed at
            // 1, and cnonce is base64 of today's short date string. The path comes from LocalPath,
            // so it has no query string.
            var cnonce = HashEncodingHelper.EncodeBase64(DateTime.Now.ToShortDateString());
            var ha1 = HashEncodingHelper.CreateMd5Hash($"{username}:{realm}:{password}");
            var ha2 = HashEncodingHelper.CreateMd5Hash($"GET:{path}");
            var response = HashEncodingHelper.CreateMd5Hash($"{ha1}:{nonce}:00000001:{cnonce}:{qop}:{ha2}");
            return $"username=\"{username}\", realm=\"{realm}\", nonce=\"{nonce}\", uri=\"{path}\", nc=\"00000001\", cnonce=\"{cnonce}\", algorithm=\"{algorithm}\", qop=\"{qop}\", response=\"{response}\"";
        }

        /// <summary>
        /// A null original counts as changed. Only keys found in both sets are joined, so a key
        /// missing from the stored configuration never counts as a change. For example, a stored
        /// MapOriginZoom "5" against a new "6" returns true.
        /// </summary>
        private static bool MapZoomChanged(IEnumerable<ConfigurationEntity> original, IEnumerable<ConfigurationEntity> actual)
        {
            if(original == null) {
                return true;
            }
            
            var keys = new[]
            {
                "MapOriginLong",
                "MapOriginLat",
                "MapOriginZoom",
            };

            var actualFiltered = actual.Where(x => keys.Contains(x.Key, StringComparer.Ordinal));

            var changed = original
                .Where(x => keys.Contains(x.Key, StringComparer.Ordinal))
                .Join(actualFiltered, x => x.Key, x => x.Key, (x, y) => new { original = x.Value, actual = y.Value }, StringComparer.Ordinal)
                .Any(x => !x.actual.Equals(x.original, StringComparison.Ordinal));

            return changed;
        }

        /// <summary>
        /// Fills the model with the current inconsistency record count from the repository.
        /// </summary>
        private void SetInconsistencyData(UserInterfacePreferencesViewModel modelBase)
        {
            modelBase.Documents.SapInconsistencyNoOfRecords = ApiRepository.GetSubscriptionsInconsistencyRecords(SessionToken);
        }
		
		/// <summary>
		/// Option values 1 to 4 map to localized labels for the 3, 6, 9 and 12 month log lifetimes.
		/// </summary>
		private Dictionary<int, string> GetLogSizeDictionary()
        {
			return new Dictionary<int, string>
            {
                { 1, Lang.Raw("IDS_LOG_LIFETIME_3MONTH") },
                { 2, Lang.Raw("IDS_LOG_LIFETIME_6MONTH") },
                { 3, Lang.Raw("IDS_LOG_LIFETIME_9MONTH") },
                { 4, Lang.Raw("IDS_LOG_LIFETIME_12MONTH") },
            };
        }
    }
}
