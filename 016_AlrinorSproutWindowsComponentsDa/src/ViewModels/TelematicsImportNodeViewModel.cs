/*
 * Lists the telematics designs of the service's active project and downloads the selected ones
 * into a local folder, then raises NavigateToPathRequested with that folder. The first read of
 * Designs starts an async load. Selection changes re-evaluate the download command, which is
 * exposed through Command. Loading and downloading both wrap their work in
 * BeginTimeConsumingOperation and EndTimeConsumingOperation, which share one counter that drives
 * ProgressViewModel.IsBusy and so disables downloading while either runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.Telematics.ViewModels;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using NLog;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Telerik.Windows.Controls;
using ToolsResources = Alrinor.Sprout.Windows.Components.Tools.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    internal class TelematicsImportNodeViewModel :
        Screen,
        ISpecialImportAction,
        INotifyPropertyChanged,
        INavigateToPathEmitter
    {
        #region Fields

        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private BindableCollection<Design> designs;
        private IDocumentContext documentContext;
        /// <summary>
        /// Counts operations in progress so they can overlap: with a load and a download both
        /// running the counter is 2, and ending one leaves it at 1, so IsBusy stays true.
        /// </summary>
        private int isBusyCounter;
        /// <summary>
        /// Set only after a load completes, so a failed load or a missing user leaves it false and
        /// the next read of Designs tries again.
        /// </summary>
        private bool isDesignsGridInitialized;
        /// <summary>
        /// Blocks a second load while the first is awaiting the service, including the re-entrant
        /// call from the Designs getter during the load itself.
        /// </summary>
        private bool isUpdatingDesignsGrid;
        private ITelematicsService telematicsService;

        /// <summary>
        /// The NavigateToPathRequested event.
        /// </summary>
        public event EventHandler<NavigateToPathEventArgs> NavigateToPathRequested;

        #endregion

        #region Constructor

        /// <summary>
        /// Class Constructor
        /// <seealso cref="TelematicsImportNodeViewModel" />
        /// </summary>
        /// <param name="documentContext">The Document Context.</param>
        /// <param name="telematicsService">Service Telematics.</param>
        public TelematicsImportNodeViewModel(IDocumentContext documentContext, ITelematicsService telematicsService)
        {
            designs = new BindableCollection<Design>();

            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            if (telematicsService == null)
            {
                throw new ArgumentNullException("telematicsService");
            }

            this.telematicsService = telematicsService;
            this.documentContext = documentContext;

            SelectedDesigns = new BindableCollection<Design>();
            // Every add or remove in the selection re-queries CanDownload, so the button turns on
            // once the first design is selected.
            SelectedDesigns.CollectionChanged += this.ListCollectionChanged;
            ProgressViewModel = new TelematicsProgressViewModel();
            // The command parameter is ignored; the designs to download come only from
            // SelectedDesigns.
            DownloadCommand = new DelegateCommand(p => this.DownloadSelectedDesigns(), this.CanDownload);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the command (special import action).
        /// </summary>
        public ICommand Command
        {
            get { return DownloadCommand; }
        }

        /// <summary>
        /// Gets the Design Results.
        /// </summary>
        public BindableCollection<Design> Designs
        {
            get
            {
                // Reading the property starts the load without waiting for it, so the first read
                // returns an empty collection that is filled later through the collection's change
                // notifications.
                if (!this.isDesignsGridInitialized)
                {
                    this.UpdateDesignsList();
                }

                return designs;
            }
        }

        /// <summary>
        /// The Progress ViewModel.
        /// </summary>
        public TelematicsProgressViewModel ProgressViewModel { get; private set; }

        /// <summary>
        /// The selected designs.
        /// </summary>
        public BindableCollection<Design> SelectedDesigns { get; private set; }

        /// <summary>
        /// Gets the text.
        /// </summary>
        public string Text
        {
            get { return Resources.TelematicsImportNodeViewModel_Download; }
        }
        
        private DelegateCommand DownloadCommand { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the time consuming operation.
        /// </summary>
        private void BeginTimeConsumingOperation()
        {
            isBusyCounter++;
            ProgressViewModel.IsBusy = isBusyCounter > 0;
            DownloadCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// True, if designs can be downloaded, false otherwhize.
        /// </summary>
        /// <param name="arg">Not used.</param>
        /// <returns>True, if designs can be downloaded, false otherwhize.</returns>
        private bool CanDownload(object arg)
        {
            // Download is allowed only when no load or download is running and at least one design
            // is selected.
            return (this.ProgressViewModel.IsBusy == false) && (SelectedDesigns.Count > 0);
        }

        /// <summary>
        /// Downloads the selected Design.
        /// </summary>
        private async void DownloadSelectedDesigns()
        {
            try
            {
                this.BeginTimeConsumingOperation();

                // Uses a "Telematics" folder beside the local database file if it exists, and
                // otherwise the "Telematics\Designs" folder under the user document root.
                string exportDirectory = Path.Combine(Path.GetDirectoryName(this.documentContext.Catalog.Storage.LocalDatabasePath()), "Telematics");
                string exportFolderPath;
                if (Directory.Exists(exportDirectory) == true)
                {
                    exportFolderPath = Path.Combine(exportDirectory, "Designs");
                }
                else
                {
                    exportFolderPath = Path.Combine(Product.Folders.UserDocumentAlrinorRootPath, "Telematics", "Designs");
                }

                // Creates the folder and any missing parents, and does nothing if it already
                // exists.
                Directory.CreateDirectory(exportFolderPath);

                foreach (Design selectedDesign in this.SelectedDesigns)
                {
                    // download design
                    string fileName = selectedDesign.Name;
                    string filePath = Path.Combine(exportFolderPath, fileName);
                    // The design name becomes the file name, so a name such as "..\x" would
                    // resolve outside the folder. That case throws here, the general handler
                    // reports an unexpected error, and designs already saved stay on disk.
                    if (!IsPathInsideFolder(exportFolderPath, filePath))
                    {
                        throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "The design name '{0}' does not denote a file inside the download folder.", fileName));
                    }

                    if (File.Exists(filePath) == true)
                    {
                        // Design already downloaded, possibly allow to overwrite
                        string caption = string.Format(CultureInfo.CurrentCulture, ToolsResources.Telematics_DesignAlreadyExists, fileName, exportFolderPath);
                        string content = ToolsResources.This_action_cannot_be_undone + Environment.NewLine + Environment.NewLine + ToolsResources.Press_OK_to_continue;
                        // Declining stops the whole method, so the remaining designs and the
                        // navigation are skipped; the finally block still clears the busy state.
                        if (TaskDialog.ShowWarning(System.Windows.Application.Current.MainWindow, caption, content, null) != TaskDialogResult.Ok)
                        {
                            return;
                        }
                    }

                    this.ProgressViewModel.BusyContent = string.Format(CultureInfo.CurrentCulture, ToolsResources.Telematics_DownloadingDesign, selectedDesign.Name);
                    // Designs are downloaded one at a time, each awaited before the next starts,
                    // and each is written to the path checked above.
                    await this.telematicsService.DownloadDesignAsync(this.telematicsService.ActiveProject.Id, selectedDesign, filePath, CancellationToken.None);
                }

                // Navigation happens only after every selected design has been downloaded.
                this.StartNavigateTo(exportFolderPath);
            }
            catch (TelematicsException ex)
            {
                Logger.Error(ex);
                // Telematics errors show their own message, while any other exception shows only a
                // generic text; both kinds are logged.
                TaskDialog.ShowError(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                TaskDialog.ShowError(ToolsResources.Telematics_Error_Unexpected);
            }
            finally
            {
                // Balances the increment at the start on every path, including the early return
                // and both exception handlers.
                this.EndTimeConsumingOperation();
            }
        }

        /// <summary>
        /// Determines whether a file path resolves to a location inside the given folder.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <param name="filePath">The file path.</param>
        /// <returns>True, if the file path lies inside the folder, false otherwise.</returns>
        private static bool IsPathInsideFolder(string folderPath, string filePath)
        {
            // Appending a separator stops a sibling folder from matching. With folder
            // "C:\A\Designs", the path "C:\A\Designs2\f" does not start with "C:\A\Designs\" and
            // is rejected.
            string fullFolder = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(filePath);
            // The comparison ignores case. The length check rejects a path equal to the folder
            // itself, so a match must name something inside it.
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase) && fullPath.Length > fullFolder.Length;
        }

        /// <summary>
        /// Ends the time consuming operation.
        /// </summary>
        private void EndTimeConsumingOperation()
        {
            isBusyCounter--;
            ProgressViewModel.IsBusy = isBusyCounter > 0;
            DownloadCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Does the be start the Navigate to Path Event.
        /// </summary>
        /// <param name="directoryName">The Directory Name.</param>
        private void StartNavigateTo(string directoryName)
        {
            // Raises the event on the UI thread, and does nothing when no handler is attached.
            Execute.OnUIThread(() => this.NavigateToPathRequested?.Invoke(this, new NavigateToPathEventArgs(directoryName)));
        }

        /// <summary>
        /// Updates the Designs List.
        /// </summary>
        private async void UpdateDesignsList()
        {
            if (this.isUpdatingDesignsGrid == true)
            {
                return;
            }

            if (this.isDesignsGridInitialized == true)
            {
                return;
            }

            // Without a current user nothing loads and the busy counter is left alone; a later
            // read of Designs tries again.
            if (this.telematicsService.CurrentUser == null)
            {
                return;
            }

            try
            {
                // Set before the Designs getter is read on the next lines, because that getter
                // calls this method again while not yet initialized; the flag makes that nested
                // call return at once.
                this.isUpdatingDesignsGrid = true;
                this.BeginTimeConsumingOperation();

                this.Designs.Clear();

                if (this.telematicsService.ActiveProject != null)
                {
                    IList<Design> projectDesigns = await this.telematicsService.GetDataListAsync(this.telematicsService.ActiveProject.Id, 1, CancellationToken.None);
                    this.Designs.AddRange(projectDesigns);
                }

                // Also reached when there is no active project, so the list stays empty and is not
                // reloaded later.
                this.isDesignsGridInitialized = true;
            }
            catch (Exception ex)
            {
                // Failures are only logged; the grid keeps whatever was added before the error and
                // is reloaded on the next read of Designs.
                Logger.Error(string.Format("Updating the designs list failed: {0}", ex));
            }
            finally
            {
                this.isUpdatingDesignsGrid = false;
                this.EndTimeConsumingOperation();
            }
        }

        /// <summary>
        /// Event raised when the collection changes with telematics download. Invalidates Download command.
        /// </summary>
        /// <param name="sender">Sender(unused).</param>
        /// <param name="args">Event args(unused).</param>
        private void ListCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Re-evaluates the download command, whose availability depends on the selection
            // count.
            this.DownloadCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
