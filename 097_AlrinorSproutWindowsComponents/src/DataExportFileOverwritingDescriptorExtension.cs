/*
 * Decides, before an export writes into a folder, whether existing files there may be overwritten,
 * and returns the attendant to export with, or null to cancel. The descriptor's check picks one
 * overwriting kind, and each conflicting kind asks a yes/no question on the UI thread, stopping on
 * No. Kinds that cannot override also have the descriptor clear the old files after consent, while
 * the unknown kind passes the window factory to the attendant.
 */
using System;
using System.Windows;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Caliburn.Micro;


namespace Alrinor.Sprout.Windows.Components
{
    public static class DataExportFileOverwritingDescriptorExtension
    {
        /// <summary>
        /// Returns null only when the user answers No; every other handled kind yields an attendant
        /// for folder. parentWindow is a factory, so the owner window is fetched inside the
        /// UI-thread call.
        /// </summary>
        public static ExportFolderAttendant CreateAttendant(this DataExportFileOverwritingDescriptor descriptor, Func<Window> parentWindow, string fileName, string folder, DataContext context)
        {
            // Set inside the UI-thread lambdas; Execute.OnUIThread blocks until the dialog closes,
            // so the value is in place before the No checks read it.
            TaskDialogResult result = default(TaskDialogResult);

            switch (descriptor.CheckFileOverwriting(fileName, folder, context))
            {
                case DataExportFileOverwritingKind.NoFile:
                    return new ExportFolderAttendant(folder);
                case DataExportFileOverwritingKind.MainFile:
                    Execute.OnUIThread(() =>
                    {
                        // An empty fileName gets the generic single-file text; otherwise the name
                        // is formatted into the question.
                        result = TaskDialog.Show(parentWindow(), string.Empty,
                            string.IsNullOrEmpty(fileName)
                                ? Properties.Resources.SingleFileWillBeOverwriten
                                : string.Format(Properties.Resources.FileAlreadyExitsDoYouWantToOverwrite, fileName),
                            TaskDialogKind.YesNo);
                    });

                    if (result == TaskDialogResult.No)
                        return null;
                    return new ExportFolderAttendant(folder);
                case DataExportFileOverwritingKind.AdditionalFiles:
                    Execute.OnUIThread(() =>
                    {
                        result = TaskDialog.Show(parentWindow(), string.Empty,
                            string.IsNullOrEmpty(fileName)
                                ? Properties.Resources.FilesWillBeOverwriten
                                : string.Format(Properties.Resources.FilesAlreadyExitsDoYouWantToOverwrite, fileName),
                            TaskDialogKind.YesNo);
                    });

                    if (result == TaskDialogResult.No)
                        return null;
                    return new ExportFolderAttendant(folder);
                case DataExportFileOverwritingKind.MainFileCanNotOverride:
                    Execute.OnUIThread(() =>
                    {
                        result = TaskDialog.Show(parentWindow(), string.Empty,
                            string.IsNullOrEmpty(fileName)
                                ? Properties.Resources.SingleFileWillBeOverwriten
                                : string.Format(Properties.Resources.FileAlreadyExitsDoYouWantToOverwrite, fileName),
                            TaskDialogKind.YesNo);
                    });

                    if (result == TaskDialogResult.No)
                        return null;
                    // This kind differs from MainFile only in this call: after consent, the
                    // descriptor clears the existing files for fileName in folder before the
                    // attendant is created.
                    descriptor.Clear(fileName, folder);
                    return new ExportFolderAttendant(folder);
                case DataExportFileOverwritingKind.AdditionalFilesCanNotOverride:
                    Execute.OnUIThread(() =>
                    {
                        result = TaskDialog.Show(parentWindow(), string.Empty,
                            string.IsNullOrEmpty(fileName)?Properties.Resources.FilesWillBeOverwriten
                                : string.Format(Properties.Resources.FilesAlreadyExitsDoYouWantToOverwrite, fileName),
                            TaskDialogKind.YesNo);
                    });
                    if (result == TaskDialogResult.No)
                        return null;
                    descriptor.Clear(fileName, folder);
                    return new ExportFolderAttendant(folder);
                case DataExportFileOverwritingKind.Unknown:
                    // No dialog is shown for this kind; both flags are set and the window factory
                    // is handed to the attendant instead.
                    return new ExportFolderAttendant(folder, true, true, parentWindow);
                default:
                    // A new overwriting kind must get its own case, or every export with that state
                    // throws.
                    throw new NotImplementedException();
            }
        }
    }
}
