namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Runtime;
    using System.Threading.Tasks;
    using Caliburn.Micro;
    using ComponentModel;
    using Components.Contracts;
    using Licensing;
    using Utility.Events;
    using Views;
    using Workspace.Project;
    using Workspace.Session;

    /// <summary>
    /// Implements the main shell view model as defined by the Caliburn.Micro framework.
    /// </summary>
    public sealed partial class ShellViewModel : Conductor<Screen>.Collection.AllActive, IShell, IPartImportsSatisfiedNotification, IHandle<ProjectEventArgs>, IHandle<LicenseInformationChangedEventArgs>, IWeakEventListener<SessionClosingEventArgs>, IShellViewModel, IDragDropHandler
    {
        /// <summary>
        /// Opens the files that were dropped onto the shell.
        /// </summary>
        /// <param name="dropDetails">The details of the drop operation.</param>
#if OTHER_DOMAIN_VERSION // another version of Drop (built from ShellViewModel.cs); TryGetFileNames/GetSupportedFileNames/CanOpenFiles/OpenFilesAsync exist in no version
        public async void Drop(DropDetails dropDetails)
        {
            List<string> fileNames;
            if (!TryGetFileNames(dropDetails.DraggedItem, out fileNames))
            {
                return;
            }

            // Only supported files are kept, and CanOpenFiles decides on the filtered list, not on
            // everything that was dropped.
            var supportedFileNames = GetSupportedFileNames(fileNames).ToList();
            if (!CanOpenFiles(supportedFileNames))
            {
                return;
            }

            // As an async void event handler, an exception thrown here is not returned to the
            // caller.
            await OpenFilesAsync(supportedFileNames);
        }
#endif

        /// <summary>
        /// Closes the active project in the background and shows the backstage afterwards.
        /// </summary>
        /// <param name="ticket">The busy ticket which is released once the project has been closed.</param>
        private void CloseActiveProject(BusyTicket ticket)
        {
            Task.Run(
                    () =>
                    {
                        var perspective = ActiveProject;
                        if (perspective != null)
                        {
                            perspective.Close();
                        }
                    })
                .ContinueWith(
                    task => Execute.DeferOnUIThread(
                        () =>
                        {
                            // This runs on the UI thread even if closing the perspective threw,
                            // because ContinueWith runs for any outcome and the task result is
                            // never inspected.
                            var view = GetView() as ShellView;
                            view?.CheckSelectedBackstageItem();

                            // The ticket is released here, after the backstage item is checked, so
                            // the busy state lasts until the window is back on its start page.
                            ticket.Dispose();

                            // Compaction of the large object heap happens only at the next full
                            // blocking collection, and the setting then resets to default, so it
                            // must be set before the GC.Collect call below.
                            GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                            GC.Collect();
                        }));
        }
    }
}
