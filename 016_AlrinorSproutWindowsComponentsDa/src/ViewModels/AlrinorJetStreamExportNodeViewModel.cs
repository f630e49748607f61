using System;
using System.ComponentModel;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// A class used to manage the view model for a data node that supports data export using Jetstream.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.Components.Data.ViewModels.AlrinorJetStreamServiceViewModel" />
    /// <seealso cref="Alrinor.Sprout.Data.ISpecialExportDestination" />
    public class AlrinorJetStreamExportNodeViewModel : AlrinorJetStreamServiceViewModel, ISpecialExportDestination, INotifyPropertyChanged
    {
        private readonly IDocumentContext documentContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlrinorJetStreamExportNodeViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">The current document context.</param>
        /// <param name="jetStreamClientFactory">A factory to create connection to Jetstream.</param>
        /// <exception cref="ArgumentNullException"><paramref name="documentContext" /> is <c>null</c>.</exception>
        public AlrinorJetStreamExportNodeViewModel(IDocumentContext documentContext, IJetStreamClientFactory jetStreamClientFactory)
            : base(jetStreamClientFactory)
        {
            // Checked here because the base constructor only receives the client factory.
            this.documentContext = documentContext ?? throw new ArgumentNullException(nameof(documentContext));
        }

        /// <summary>
        /// Gets a value indicating whether the Caliburn message 'CreateArchive' can be processed.
        /// </summary>
        /// <value><c>true</c> if this instance can create archive; otherwise, <c>false</c>.</value>
        public bool CanCreateArchive => false;

        /// <summary>
        /// Gets a value indicating whether the Caliburn message 'Export' can be processed.
        /// </summary>
        /// <value><c>true</c> if this instance can export; otherwise, <c>false</c>.</value>
        public bool CanExport => CanUpload;

        /// <summary>
        /// Gets the exclusive exporter's display name.
        /// </summary>
        /// <value>The exclusive exporter's display name.</value>
        public string ExclusiveExporterDisplayName => Resources.AlrinorJetStream_OutputType;

        /// <summary>
        /// Gets a value indicating whether this instance has exclusive exporter.
        /// </summary>
        /// <value><c>true</c> if this instance has exclusive exporter; otherwise, <c>false</c>.</value>
        public bool HasExclusiveExporter => true;

        /// <summary>
        /// Gets the exporter that all data are exported to, if any.
        /// </summary>
        /// <value>The type name of the preferred exporter.</value>
        public string PreferredExporter => string.Empty;

        /// <summary>
        /// Gets the progress text.
        /// </summary>
        public string ProgressText => Resources.AlrinorJetStream_UploadingData;

        /// <summary>
        /// Determines whether this instance can create sub directory.
        /// </summary>
        /// <param name="directoryName">Name of the directory.</param>
        /// <returns><c>true</c> if this instance can create sub directory; otherwise, <c>false</c>.</returns>
        public bool CanCreateSubDirectory(string directoryName)
        {
            // Any directory name is accepted, including null or empty, since nothing is written to
            // a local folder.
            return true;
        }

        /// <summary>
        /// Performs cleanup.
        /// </summary>
        public void Cleanup()
        {
        }

        /// <summary>
        /// Exports the data specified by the <paramref name="context" /> to - or with - the given <paramref name="exporter" />.
        /// <param name="exporter">The exporter to export the data to.</param>
        /// <param name="fileName">Name of the file to export (but not the folder path).</param>
        /// <param name="folder">Full path of the folder.</param>
        /// <param name="context">The context.</param>
        /// </summary>
        public void Export(IDataExport exporter, string fileName, string folder, DataContext context, out ExportResult result, out object exportObject)
        {
            // The export audit log entry is switched off on the shared context before uploading,
            // so the caller must not expect one for this destination.
            context.CreateExportAuditLogEntry = false;
            // Only the file name and context are used; the exporter and folder arguments play no
            // part in the upload.
            result = Upload(fileName, context);
            // No export object is produced, so OnExportCompleted always receives null from this
            // path.
            exportObject = null;
        }

        /// <summary>
        /// Gets the export path.
        /// </summary>
        /// <returns>The export path.</returns>
        public string GetExportPath()
        {
            // An empty path is returned because the data goes to the service rather than to disk.
            return string.Empty;
        }

        /// <summary>
        /// Called when the export operation completed.
        /// </summary>
        /// <param name="exportObject">The export object.</param>
        /// <param name="progress">The progress.</param>
        public void OnExportCompleted(object exportObject, IProgress<int> progress, ExportResult exportResult)
        {
        }

        /// <summary>
        /// Called when selected node view model changed.
        /// </summary>
        protected override void OnSelectedNodeViewModelChanged()
        {
            base.OnSelectedNodeViewModelChanged();
            // The selected node is raised by name after the base handler so bindings on
            // SelectedNodeViewModel refresh.
            NotifyOfPropertyChange(nameof(SelectedNodeViewModel));
            NotifyOfPropertyChange(nameof(CanExport));
        }
    }
}
