/*
 * Drives the product update window: it shows the current and latest versions and the maintenance
 * dates, stores the start-up check preference, and on request downloads the update package, checks
 * its embedded Authenticode signature, launches it and closes. LoadAndExecuteUpdate owns the
 * cancellation source cts for one download; CanClose and Cancel cancel it, and its finally block
 * disposes and clears it. Download progress flows through a Progress<int> into
 * LoadingProgressPercentage, which also re-notifies IsLoading. Every exit path goes through
 * InternalTryClose, which first removes the release-notes temp file recorded on the update info
 * and then asks the Caliburn.Micro screen to close.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Update
{
    /// <summary>
    /// A Caliburn.Micro Screen, so the conductor calls CanClose before closing and TryClose asks it
    /// to close this screen.
    /// </summary>
    public class ProductUpdateViewModel : Screen
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly DateTime? maintenanceEndDate;
        private readonly IProductUpdateInfo productUpdateInfo;
        private readonly IProductUpdateLoading productUpdateLoader;
        private readonly ISettingGovernor<UserSettings> settingsGovernor;
        /// <summary>
        /// Created for each LoadAndExecuteUpdate run and null when no download is running, which is
        /// why Cancel and CanClose test for null first.
        /// </summary>
        private CancellationTokenSource cts;
        /// <summary>
        /// Written only through LoadingProgressPercentage so that every change also re-notifies
        /// IsLoading.
        /// </summary>
        private int loadingProgressPercentage;
        private bool updateStarted;

        public ProductUpdateViewModel(
            IProductUpdateInfo productUpdateInfo,
            IProductUpdateLoading productUpdateLoader,
            DateTime? maintenanceEndDate)
        {
            if (productUpdateInfo == null)
                throw new ArgumentNullException("productUpdateInfo");

            if (productUpdateLoader == null)
                throw new ArgumentNullException("productUpdateLoader");

            this.productUpdateInfo = productUpdateInfo;

            this.productUpdateLoader = productUpdateLoader;

            // The settings come from the shared governor rather than the constructor, so
            // CheckForUpdateOnStartup reads and writes the persisted user settings.
            settingsGovernor = SettingGovernor.Get<UserSettings>();

            this.maintenanceEndDate = maintenanceEndDate;

            DisplayName =
                        string.Format(Properties.Resources.ProductUpdate_DisplayName, Product.Name);
        }

        public bool CanNavigateToReleaseNotes
        {
            get { return productUpdateInfo.ReleaseNotesId != null; }
        }

        public bool CheckForUpdateOnStartup
        {
            get { return settingsGovernor.Current.CheckForUpdateOnStartup; }
            set
            {
                // The change goes through a writable copy handed back to Update. The view is
                // notified by name because the getter reads from the governor, not from a field.
                var writableSettings = settingsGovernor.GetWritableSettings();
                writableSettings.CheckForUpdateOnStartup = value;
                settingsGovernor.Update(writableSettings);
                NotifyOfPropertyChange("CheckForUpdateOnStartup");
            }
        }

        public string CurrentVersion
        {
            get
            {
                // Formats with the invariant culture, while LatestVersion uses the current UI
                // culture. The bitness suffix describes this process, so a 32-bit process on a
                // 64-bit system shows the 32-bit text.
                return string.Format(
                    CultureInfo.InvariantCulture,
                    "Version {0} {1}",
                    productUpdateInfo.CurrentVersion,
                    Environment.Is64BitProcess ? Properties.Resources.Version_64Bit : Properties.Resources.Version_32Bit);
            }
        }

        public bool IsCCPValid
        {
            get
            {
                // Without an end date the answer is false. Otherwise it is true when the end date
                // is on or after the update's MaintenanceDate, so equal dates count as valid and
                // an end date one day earlier gives false.
                if (maintenanceEndDate == null)
                    return false;

                DateTime maintenanceEndDateValue = maintenanceEndDate.GetValueOrDefault();
                DateTime maintenanceDate = productUpdateInfo.MaintenanceDate;
                return maintenanceEndDateValue >= maintenanceDate;
            }
        }

        public bool IsLoading
        {
            // True only strictly between 0 and 100, so both the idle value 0 and the finished
            // value 100 hide the loading state. For example, 37 gives true.
            get { return LoadingProgressPercentage > 0 && LoadingProgressPercentage < 100; }
        }

        public bool IsMajorUpdateAvailable
        {
            get { return productUpdateInfo != null && productUpdateInfo.IsMajorUpdate; }
        }

        public int LoadingProgressPercentage
        {
            get { return loadingProgressPercentage; }
            set
            {
                // There is no equality check, so every progress report raises both notifications.
                loadingProgressPercentage = value;
                NotifyOfPropertyChange(() => LoadingProgressPercentage);
                NotifyOfPropertyChange(() => IsLoading);
            }
        }

        public string MaintenanceEndDate
        {
            // A missing end date is shown with the same no-internet text used for an unknown
            // latest version.
            get { return maintenanceEndDate == null ? Properties.Resources.UpdateModel_NoInternet 
                : Alrinor.Sprout.Math.FastConvert.ToDateString(maintenanceEndDate.Value); }
        }

        public string LatestVersion
        {
            get
            {
                // A null LatestVersion is shown with the no-internet resource text instead of a
                // version string.
                if (productUpdateInfo.LatestVersion == null)
                    return Properties.Resources.UpdateModel_NoInternet;

                return string.Format(
                            CultureInfo.CurrentUICulture,
                            "Version {0} {1}",
                            productUpdateInfo.LatestVersion,
                            Environment.Is64BitProcess ? Properties.Resources.Version_64Bit : Properties.Resources.Version_32Bit);
            }
        }

        public IProductUpdateInfo ProductUpdateInfo
        {
            get
            {
                return productUpdateInfo;
            }
        }

        public string ProductUpdateInfoMaintenanceDate
        {
            get
            {
                if (productUpdateInfo == null)
                    return Properties.Resources.UpdateModel_NoInternet;

                return Alrinor.Sprout.Math.FastConvert.ToDateString(productUpdateInfo.MaintenanceDate);
            }
        }

        public bool UpdateStarted
        {
            get { return updateStarted; }
            set
            {
                // Skips the notification when the value is unchanged.
                if (value.Equals(updateStarted))
                    return;
                updateStarted = value;
                NotifyOfPropertyChange("UpdateStarted");
            }
        }

        public override void CanClose(Action<bool> callback)
        {
            // Signals the token that was handed to the running loader before agreeing to close.
            // The callback always allows closing.
            if (cts != null && !cts.IsCancellationRequested) cts.Cancel();

            callback(true);
        }

        public void Cancel()
        {
            // Cancels any running download, then closes through InternalTryClose so the temp-file
            // cleanup still runs.
            if (cts != null)
                cts.Cancel();
            InternalTryClose();
        }

        /// <summary>
        /// A view action returning void, so no exception can reach a caller; every failure is
        /// handled inside and always ends in InternalTryClose.
        /// </summary>
        public async void LoadAndExecuteUpdate()
        {
            try
            {
                // A fresh source for each run. The finally block disposes it and resets the field
                // to null.
                cts = new CancellationTokenSource();
                // Progress<int> captures the synchronization context at creation, so reports reach
                // the property on the thread that started this method.
                var loadingProgress = new Progress<int>(progressPercentage => LoadingProgressPercentage = progressPercentage);
                var loader = productUpdateLoader.LoadUpdateAsync(productUpdateInfo, loadingProgress, cts.Token);
                // Set after the load task has started but before awaiting it, so the view switches
                // to its download state while the loader runs.
                UpdateStarted = true;

                var updatePath = await loader;
                // A null or empty path ends quietly, without an error dialog.
                if (string.IsNullOrEmpty(updatePath))
                {
                    InternalTryClose();
                    return;
                }

                //  in case we cannot verify package hash/embedded signature
                if (!VerifyEmbeddedSignature(updatePath))
                {
                    // A package whose signature check fails is never started.
                    TaskDialog.ShowError(Properties.Resources.ProductUpdate_InvalidSignatureOrCertificate);
                    InternalTryClose();
                    return;
                }

                // Runs only after verification has passed.
                if (!ExecuteUpdate(updatePath))
                {
                    TaskDialog.ShowError(string.Format(Properties.Resources.ProductUpdate_FailedToStartUpdate, updatePath));
                    InternalTryClose();
                    return;
                }

                // Closes after a successful start, because the update then runs in its own
                // process.
                InternalTryClose();
            }
            catch (OperationCanceledException)
            {
                InternalTryClose();
            }
            catch (Exception ex)
            {
                // The message names the DocId and falls back to the current version when DocId is
                // null.
                var message = string.Format(Properties.Resources.ProductUpdate_FailedToLoadUpdate, productUpdateInfo.DocId ?? productUpdateInfo.CurrentVersion.ToString());
                Logger.Error(ex, string.Format("Failed to load update {0}", productUpdateInfo.DocId ?? productUpdateInfo.CurrentVersion.ToString()));
                TaskDialog.ShowError(message);
                InternalTryClose();
            }
            finally
            {
                // Runs on every path, including after InternalTryClose, so a later Cancel or
                // CanClose sees null and does nothing.
                if (cts != null)
                {
                    cts.Dispose();
                    cts = null;
                }
            }
        }

        public void NavigateTo(string uri)
        {
            try
            {
                // Process.Start passes a URL or file path to the shell, which opens it with the
                // default browser or viewer.
                Process.Start(uri);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, string.Format("Failed to navigate to url {0} from product update window", uri));
                TaskDialog.ShowError(string.Format(Properties.Resources.ProductUpdate_FailedToNavigateToUrl, uri));
            }
        }

        public void NavigateToAlrinorMyWorld()
        {
            // Closes the window even if the launch failed, since NavigateTo reports its own
            // errors.
            NavigateTo(productUpdateInfo.MyWorldUri.ToString());
            InternalTryClose();
        }

        public async void NavigateToReleaseNotes()
        {
            try
            {
                // Holds a busy ticket for this type while the notes load. Disposing it ends the
                // busy state even when loading throws.
                using (var busy = BusyManager.Instance.GetTicket(GetType(), "LoadingReleaseNotes"))
                {
                    var notes = await LoadReleaseNotesAsync(
                        productUpdateInfo.ReleaseNotesId,
                        (productUpdateInfo.LatestVersion.Build < 0 ? new Version(productUpdateInfo.LatestVersion.Major, productUpdateInfo.LatestVersion.Minor, 0) : productUpdateInfo.LatestVersion).ToString(3));
                    if (notes != null)
                        NavigateTo(notes);
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged; no dialog is shown.
                Logger.Error(ex, "Failed to load release notes from product update window");
            }
        }

        public void NavigateToSalesSupportNetwork()
        {
            NavigateTo(productUpdateInfo.SalesUri.ToString());
            InternalTryClose();
        }

        internal async Task<string> LoadReleaseNotesAsync(string notesId, string version)
        {
            var uri = Product.DMSProductUpdateDetectionUri;

            // build query paramters dictionary
            var queryParams = new Dictionary<string, string>
            {
                { "ccd", productUpdateInfo.EntitlementId },
                { "aid", notesId },
                { "platform", Environment.Is64BitProcess ? "X64" : "Win32" },
                { "version", version },
                { "currentversion", DMSProductUpdateDetector.CalcHash(productUpdateInfo.EntitlementId) },
                { "locale", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant() },
                { "product", Product.ProductHierarchy },
            };

            // The final ResponseUri of this request, after any redirects, carries the
            // release-notes file name in its productreleasenotes query parameter.
            var request = WebRequest.Create(uri.Extend("", queryParams));
            using (var response = await request.GetResponseAsync())
            {
                // A second request to that same final URI fetches the notes content.
                var releaseNotesRequest = WebRequest.Create(response.ResponseUri);
                var queryString = HttpUtility.ParseQueryString(response.ResponseUri.Query);

                // Path.GetFileName drops any directory part of the server value, and the checks
                // for empty, "." and ".." reject values that do not name a file. For example,
                // "..\\x\\notes.pdf" becomes "notes.pdf", which is then placed in the temp folder.
                var productReleaseNotesName = Path.GetFileName(queryString["productreleasenotes"] ?? string.Empty);
                if (string.IsNullOrEmpty(productReleaseNotesName) || productReleaseNotesName == "." || productReleaseNotesName == "..")
                    return string.Empty;

                var productReleaseNotesPath = Path.Combine(Path.GetTempPath(), productReleaseNotesName);

                // An existing file with that name is reused without downloading it again.
                if (File.Exists(productReleaseNotesPath))
                    return productReleaseNotesPath;

                using (var releaseNotesResponse = await releaseNotesRequest.GetResponseAsync())
                using (var responseStream = releaseNotesResponse.GetResponseStream())
                {
                    if (responseStream == null)
                        return string.Empty;

                    try
                    {
                        using (var fileStream = File.Create(productReleaseNotesPath))
                        {
                            try
                            {
                                await responseStream.CopyToAsync(fileStream);
                            }
                            catch (OperationCanceledException)
                            {
                                // On cancellation the partial file is closed first so that it can
                                // be deleted, and the exception is then rethrown to the caller.
                                fileStream.Close();
                                File.Delete(productReleaseNotesPath);
                                throw;
                            }
                        }
                    }
                    catch (IOException ex)
                    {
                        // IO failures while writing are logged as warnings, and the path is still
                        // returned.
                        Logger.Warn(string.Format("Failed to store release notes: {0}", ex.Message));
                    }

                    return productReleaseNotesPath;
                }
            }
        }

        private bool ExecuteUpdate(string updateProcessPath)
        {
            var result = false;

            try
            {
                // Runs the downloaded package with the /CMD_LINE argument. Start returns false
                // when no new process was started.
                var startInfo = new Process();
                startInfo.StartInfo.FileName = updateProcessPath;
                startInfo.StartInfo.Arguments = "/CMD_LINE";

                var workingDirectory = Path.GetDirectoryName(updateProcessPath);
                // GetDirectoryName returns null for a root path, and the working directory then
                // keeps its default.
                if (workingDirectory != null)
                {
                    startInfo.StartInfo.WorkingDirectory = workingDirectory;
                }

                if (startInfo.Start())
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Any launch exception is logged and reported as false, so the caller shows its
                // failed-to-start dialog.
                Logger.Error(ex, "Failed to execute update {0}", updateProcessPath);
                result = false;
            }

            return result;
        }

        private void InternalTryClose()
        {
            try
            {
                // Deletes the release-notes temp file recorded on the update info, and clears that
                // record only when the file still existed.
                if (productUpdateInfo != null && !string.IsNullOrEmpty(productUpdateInfo.ReleaseNotesTempFile))
                {
                    if (File.Exists(productUpdateInfo.ReleaseNotesTempFile))
                    {
                        File.Delete(productUpdateInfo.ReleaseNotesTempFile);
                        productUpdateInfo.ReleaseNotesTempFile = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                // in case file cannot be deleted, simple log and discard error
                Logger.Warn(ex, "Failed to remove product update info");
            }

            // Closing goes ahead even when the deletion failed.
            TryClose();
        }

        private bool VerifyEmbeddedSignature(string updatePath)
        {
            bool valid;
            try
            {
                // CreateFromSignedFile reads the signer certificate from the file's embedded
                // Authenticode signature. It throws for an unsigned file, which leads to the catch
                // and a false result.
                var x509 = X509Certificate.CreateFromSignedFile(updatePath);

                var secondarySigning = new X509Certificate2(x509.Handle);

                // Verify checks the certificate chain under the basic validation policy and
                // returns false, rather than throwing, for a chain it does not accept.
                valid = secondarySigning.Verify();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Failed to load {0} install package for verification.", updatePath);
                return false;
            }

            if (!valid)
            {
                Logger.Error("{0} failed embedded signature verification.", updatePath);
                return false;
            }

            return true;
        }
    }
}
