/*
 * Imports the features of one ArcGIS feature layer from a feature server into the open project,
 * limited to a rectangular selection and a maximum feature count. DownloadAsync exits early unless
 * the document holds a live project perspective. The import runs on a background thread under a
 * busy ticket. It reports progress at 10, then 80, then 100 or 0, sets a status message, and
 * stores the number of imported features in Count.
 */
using Esri.ArcGISRuntime.Mapping;
using Alrinor.Sprout.Geomatics.Geospatial.Esri;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Esri;
using Alrinor.Sprout.Dom;
using Windows = Alrinor.Sprout.Windows;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    /// <summary>
    /// A view model for downloading the features of an ArcGIS feature layer.
    /// </summary>
    public sealed partial class ArcGISFeatureLayerDownloadItemViewModel : DownloadItemBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Feature server the import reads from.
        /// </summary>
        private readonly ArcGISFeatureServer arcGISFeatureServer;
        private readonly IDocumentContext documentContext;
        private readonly FeatureLayer featureLayer;
        /// <summary>
        /// Feature cap passed straight to ArcGISFeatureImport.Import.
        /// </summary>
        private readonly int maxNumberOfFeatures;


        /// <summary>
        /// The selection corners are passed to Import south-west first, then north-east.
        /// </summary>
        private readonly IPosition selectionNorthEast;
        private readonly IPosition selectionSouthWest;
        /// <summary>
        /// Backing field of Count, read directly after the import to decide IsDownloaded.
        /// </summary>
        private int count;

        #endregion Fields


        #region Properties

        /// <summary>
        /// Raises a change notification only when the value actually changes.
        /// </summary>
        public int Count { get => count; set { if(count != value) { count = value; NotifyOfPropertyChange(nameof(Count)); } } }

        /// <summary>
        /// Always null, because features are written through the project data context rather than
        /// to files.
        /// </summary>
        public override IList<string> DownloadedFilePaths { get => null; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Download the item asynchronously.
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task DownloadAsync(CancellationToken cancellationToken)
        {
            // Extract the perspective from the document.
            var perspective = this.documentContext?.Perspective as Workspace.Project.ProjectPerspective;

            // Exit if the perspective is invalid.
            if (null == perspective || perspective.IsDisposed)
                return;

            // Cancellation of the token, whether before or during Task.Run, surfaces as
            // OperationCanceledException.
            try
            {
                // Reset first so a previous successful attempt does not stay marked as downloaded.
                this.IsDownloaded = false;

                // Download on a background thread.
                await Task.Run(() =>
                {
                    this.DownloadProgress = 10;
                    this.SetStatus(Properties.Resources.Download_Downloading, string.Empty);
                    var errorMessage = string.Empty;

                    // The ticket is disposed at the end of the using block, even if Import throws.
                    using (var busyTicket = Windows.BusyManager.Instance.GetTicket(typeof(ArcGISFeatureLayerDownloadItemViewModel), Properties.Resources.Download_Request))
                    {
                        // Import the data.
                        var importResult = new ArcGISFeatureImport(DataContextFactory.FromProject(perspective), this.arcGISFeatureServer)
                                            .Import(this.featureLayer,this.maxNumberOfFeatures, this.selectionSouthWest, this.selectionNorthEast, cancellationToken, out int count);

                        // Complete the import.
                        if (importResult?.HasDataImported == true)
                        {
                            this.DownloadProgress = 80;
                            // Runs only when the result reports imported data, and applies it to
                            // the document catalog.
                            ImportResult.CompleteImport(this.documentContext.Catalog);
                        }

                        // Update the error message (empty if successful).
                        errorMessage = importResult?.Exception?.Message ?? string.Empty;

                        // Update the count.
                        this.Count = count;
                    }

                    // Update the flag indicating whether data was downloaded so that the original layer can now be removed.
                    this.IsDownloaded = this.count > 0;
                    // Update the progress and status of the item download.
                    this.DownloadProgress = this.IsDownloaded ? 100 : 0;
                    // Success depends only on count > 0, so a result with both features and an
                    // exception reads as Downloaded and still shows the error text.
                    this.SetStatus(this.IsDownloaded ? Properties.Resources.Download_Downloaded : Properties.Resources.Download_Error,
                                   errorMessage);
                },cancellationToken);
            }
            catch (OperationCanceledException)
            {
                // Unlike the general error path, cancellation leaves DownloadProgress at its last
                // value.
                this.SetStatus(Properties.Resources.Download_Cancelled, string.Empty);
                this.Count = 0;
            }
            catch (Exception exception)
            {
                this.DownloadProgress = 0;
                this.SetStatus(Properties.Resources.Download_Error, exception.Message);
                this.Count = 0;
                // The exception is logged after the status is set, so the message reaches the UI
                // first.
                Logger.Error(exception);
            }
        }
        #endregion Methods


    }
}
