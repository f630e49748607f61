using System;
using System.ComponentModel;
using Alrinor.Sprout.Data;

namespace Alrinor.Sprout.Windows.Components.Data
{
  /// <summary>
  /// Hosts using the <see cref="ExportService"/> service may implement this interface to provide
  /// additional user interface and export controls.
  /// A specific implementation of this class represents a destination to export the catalog and/or
  /// entities to.
  /// </summary>
  internal interface ISpecialExportDestination : INotifyPropertyChanged
  {
    /// <summary>
    /// Gets a value indicating whether this export destination allows exporting entities in
    /// zipped archives.
    /// </summary>
    bool CanCreateArchive
    {
      // This destination stages exports in a local folder, so archives are allowed there.
      get;
    }

    /// <summary>
    /// Gets a value indicating whether all mandatory requirements of the destination are met in order
    /// for exporting to work.
    /// </summary>
    bool CanExport
    {
      // Hosts should disable the export command while this is false and re-read it on change
      // notifications.
      get;
    }

    /// <summary>
    /// Gets a value indicating whether this export destination provides only one export format.
    /// </summary>
    bool HasExclusiveExporter
    {
      // When true, the format chooser is replaced by the single name given in
      // ExclusiveExporterDisplayName.
      get;
    }

    /// <summary>
    /// Gets a user visible, display name for the available export format.
    /// This value is only honored and used to display the name in the UI when
    /// <see cref="HasExclusiveExporter"/> is true.
    /// </summary>
    string ExclusiveExporterDisplayName
    {
      // An empty string is acceptable when HasExclusiveExporter is false, since the value is then
      // ignored.
      get;
    }

    /// <summary>
    /// Gets a value indicating the preferred export format for this destination.
    /// This value is advisory and should be returned, but may be ignored, replaced etc.
    /// </summary>
    string PreferredExporter
    {
      // An empty string means no preference and leaves the choice to the host.
      get;
    }

    /// <summary>
    /// Gets the progress text that describes what's currently happening in the destination.
    /// This value is used by the <see cref="ExportService"/> to display in the progress dialog.
    /// </summary>
    string ProgressText
    {
      // Read while OnExportCompleted runs, so it should describe the finishing step, such as an
      // upload.
      get;
    }

    /// <summary>
    /// Determines whether a subdirectory with the passed name can be created at the destination or not.
    /// </summary>
    /// <param name="directoryName">
    /// The directoryName for the subdirectory.
    /// </param>
    /// <returns>
    /// True, if the subdirectory can be created; otherwise false.
    /// </returns>
    bool CanCreateSubDirectory(string directoryName);

    /// <summary>
    /// Performs general cleanup work.
    /// </summary>
    void Cleanup();

    /// <summary>
    /// Export the current catalog to the previously configured export path using the passed exporter instance.
    /// If an exception occurs it is propagated to the caller.
    /// </summary>
    /// <param name="exporter">The exporter instance to be used for the export.</param>
    /// <param name="fileName">The name of the export file to be written.</param>
    /// <param name="folder">The path of the folder to be used.</param>
    /// <param name="context">The DataContext that holds e.g. on queryManager, layout. etc used for queries.</param>
    /// <param name="result">When this method returns 'true, represents information about the export result; otherwise 
    /// null.</param>
    /// <param name="exportObject">An object used to hold stuff between the destination Export and OnExportCompleted calls.</param>
    void Export(IDataExport exporter, string fileName, string folder, DataContext context, out ExportResult result, out object exportObject);

    /// <summary>
    /// Gets the export path.
    /// This path is likely shown in UIs that display the physical location of the export.
    /// </summary>
    string GetExportPath();

    /// <summary>
    /// Generic callback called when the current export was completed.
    /// This allows the destination to e.g. finalize the actual export, if required.
    /// </summary>
    /// <param name="exportObject">Gets the object that was passed into the Export method.</param>
    /// <param name="progress">The destination receives an IProgress interface to report progress, if this is desired.
    /// Can be null, if progress updates are not supported by the directory.</param>
    /// <param name="exportResult">Gets the export result computed by the IDataExport instance.</param>
    void OnExportCompleted(object exportObject, IProgress<int> progress, ExportResult exportResult);
  }
}
