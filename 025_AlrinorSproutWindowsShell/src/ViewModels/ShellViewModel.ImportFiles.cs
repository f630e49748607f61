using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    /// <summary>
    /// Provides a view model for app shell.
    /// </summary>
    /// <seealso cref="Conductor{T}.Collection.AllActive"/>
    /// <seealso cref="IShell"/>
    public sealed partial class ShellViewModel : Conductor<Screen>.Collection.AllActive, IShell,
                                                 IPartImportsSatisfiedNotification,
                                                 IHandle<ProjectEventArgs>,
                                                 IHandle<LicenseInformationChangedEventArgs>,
                                                 IWeakEventListener<SessionClosingEventArgs>,
                                                 IShellViewModel,
                                                 IDragDropHandler
    {
        /// <summary>
        /// Gets an enumerable collection of file and folder paths by given file
        /// or folder paths.
        /// </summary>
        /// <param name="items">
        /// A <see cref="IEnumerable{T}">collection</see> of file and folder paths.
        /// </param>
        /// <returns>
        /// A collection of file and folder paths.
        /// </returns>
        private static IEnumerable<string> EnumeratePaths(IEnumerable<string> items) {
            // The method is lazy; disk checks happen only as the caller enumerates, and again on
            // each re-enumeration.
            foreach (var current in items) {
                if (Directory.Exists(current)) {
                    // Expansion is one level deep: a dropped folder yields its direct files and
                    // subfolders, and subfolder contents are not enumerated.
                    foreach (var path in Directory.EnumerateFileSystemEntries(current)) {
                        yield return path;
                    }
                }
                else {
                    // Anything that is not an existing directory passes through unchanged,
                    // including paths that do not exist at all.
                    yield return current;
                }
            }
        }

        /// <summary>
        /// Imports the given files on a background task and clears the progress file list afterwards.
        /// </summary>
        /// <param name="files">
        /// The paths of the files to import.
        /// </param>
        /// <returns>
        /// A task that completes when the import has finished.
        /// </returns>
        private async Task ImportFilesAsync(IEnumerable<string> files) {
            // The import runs on a pool thread, so the UI thread stays free to show progress;
            // ImportFile receives the live progress view model, not a copy.
            await Task.Run(() => Alrinor.Sprout.Windows.Components.Data.ImportExportManager.ImportFile(files, this.ProgressViewModel));
            // This line runs only after the import task finishes; if ImportFile throws, the await
            // rethrows and the progress list is left as it was.
            this.ProgressViewModel.Files.Clear();
        }
    }
}
