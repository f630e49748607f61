/*
 * Downloads one WFS feature type from a server into the current project and tracks the outcome as
 * a count, a progress value and a status message for display. DownloadAsync first requires a live
 * ProjectPerspective, then runs a WfsImport on a worker task for the selected bounding box and
 * feature limit. When data is imported, ImportResult.CompleteImport finishes the import against
 * the catalog. Success is judged by the number of features the importer reports, and that number
 * drives Count, IsDownloaded, progress and status.
 */
namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Data.Gml.Import;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Geomatics.Geospatial.Wfs;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace.Project;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;

    public sealed partial class WebFeatureDownloadItemViewModel : DownloadItemBaseViewModel
    {
        private readonly IDocumentContext documentContext;
        private readonly WfsFeature wfsFeature;
        private readonly WfsServer wfsServer;
        private readonly IPosition selectionSouthWest;
        private readonly IPosition selectionNorthEast;
        private readonly int maxNumberOfFeatures;
        private int count;

        /// <summary>
        /// Always null, because this download reports a feature count rather than file paths.
        /// </summary>
        public override IList<string> DownloadedFilePaths
        {
            get { return null; }
        }

        public int Count
        {
            get
            {
                return this.count;
            }

            set
            {
                // An unchanged value returns early, so listeners get no change notification for
                // it.
                if (this.count == value)
                {
                    return;
                }

                this.count = value;

                this.NotifyOfPropertyChange(nameof(this.Count));
            }
        }

        public override async Task DownloadAsync(CancellationToken cancellationToken)
        {
            var perspective = this.documentContext?.Perspective as ProjectPerspective;

            // Without a live project perspective there is nothing to import into, so the method
            // returns without changing status or progress.
            if (perspective == null || perspective.IsDisposed)
            {
                return;
            }

            try
            {
                this.IsDownloaded = false;

                // The token is checked only before the work starts, so cancelling then surfaces as
                // OperationCanceledException below; once running, the import is not interrupted.
                await Task.Run(
                    () =>
                {
                    this.DownloadProgress = 10;

                    this.SetStatus(Resources.Download_Downloading, string.Empty);

                    string message = string.Empty;

                    using (var busyTicket = BusyManager.Instance.GetTicket(this.GetType(), nameof(this.DownloadAsync)))
                    {
                        // This local shadows the field and receives the importer's out value,
                        // which is set even when the result is null.
                        int count = 0;

                        var importer = new WfsImport(DataContextFactory.FromProject(perspective), this.wfsServer);

                        // The import uses the box set by the south-west and north-east positions,
                        // and at most maxNumberOfFeatures features are requested.
                        var result = importer.Import(this.wfsFeature, this.selectionSouthWest, this.selectionNorthEast, this.maxNumberOfFeatures, out count);

                        if (result != null)
                        {
                            if (result.HasDataImported)
                            {
                                this.DownloadProgress = 80;

                                // Runs only when data was actually imported, so an empty result
                                // leaves the catalog alone.
                                ImportResult.CompleteImport(this.documentContext.Catalog);
                            }

                            if (result.Exception != null)
                            {
                                message = result.Exception.Message;
                            }
                            else
                            {
                                message = string.Empty;
                            }
                        }

                        this.Count = count;
                    }

                    // Success depends only on the count, not on result.Exception. For example, a
                    // count of 5 with an exception reports Downloaded and shows the exception
                    // message, while a count of 0 reports Error.
                    this.IsDownloaded = this.count > 0;

                    this.DownloadProgress = this.IsDownloaded ? 100 : 0;

                    this.SetStatus(this.IsDownloaded ? Resources.Download_Downloaded : Resources.Download_Error, message);
                },
                    cancellationToken);
            }
            catch (OperationCanceledException)
            {
                this.SetStatus(Resources.Download_Cancelled, string.Empty);
                this.Count = 0;
            }
            catch (WebException exception)
            {
                this.SetStatus(Resources.Download_Error, exception.Message);

                this.Count = 0;

                Logger.Error(exception);
            }
            catch (Exception exception)
            {
                // Only this catch resets progress; the cancellation and WebException paths leave
                // the last progress value in place.
                this.DownloadProgress = 0;
                this.SetStatus(Resources.Download_Error, Resources.Download_Error);

                this.Count = 0;

                Logger.Error(exception);
            }
        }
    }
}
