using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Adjustment;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Web;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Microsoft.Win32;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Timers;
using System.Windows;

using Action = System.Action;

namespace Alrinor.Sprout.Windows.Components
{
    public abstract partial class Assembly
    {
        private static void SaveReportAs(object obj)
        {
            var dataObject = obj as SaveReportAsCommandParameters;
            if (dataObject == null)
            {
                return;
            }

            var exports = new List<IObjectReference>();
            var reportFiles = new List<string>();
            foreach (var archive in dataObject.ArchiveAuditLogEntries.OfType<ArchiveAuditLogEntry>())
            {
                // The cast is unchecked: an entry whose Result is not a ReportResult throws here
                // instead of being skipped.
                var result = (ReportResult)archive.Result;
                var fileName = Path.Combine(result.Path, result.FileName);

                // Entries whose report file is no longer on disk are dropped, so exports and
                // reportFiles stay index-aligned and hold only files that exist.
                if (!File.Exists(fileName))
                {
                    continue;
                }

                exports.Add(DiContainer.Get<IObjectReferenceProvider>().Get(archive));
                reportFiles.Add(fileName);
            }

            // If no listed report file exists, no dialog is shown at all.
            if (exports.Count == 0)
            {
                return;
            }

            var importExportManager = DiContainer.GetExport<IImportExportManager>().Value;
            var options = new DataDialogOptions
            {
                DataConnectors = new List<IDataConnector> { new SaveReportAsExporter() },
                WindowHeader = Properties.Resources.SaveReport
            };

            // The proposed export name comes from the first report still on disk, in the order the
            // entries were given, even when several reports are exported together.
            options.SetExportFileName(Path.GetFileName(reportFiles[0]));
            options.AddResults = true;
#pragma warning disable CS0618 // Type or member is obsolete
            // The data context is built from the single ArchiveAuditLogEntry, while the exported
            // references come from ArchiveAuditLogEntries, the entries whose files were found.
            importExportManager.Export(new DataContext(dataObject.ArchiveAuditLogEntry), exports, options);
#pragma warning restore CS0618 // Type or member is obsolete
        }

        private static void OpenContainingFolder(object obj)
        {
            if (obj.TryGetObject<IArchiveAuditLogEntry>() is not { } archiveAuditLogEntry)
            {
                return;
            }

            string containingFolderPath;

            // Only project exports and project reports carry a folder path; any other entry kind
            // leaves the path null and the command does nothing.
            if (archiveAuditLogEntry.AuditLogEntryKind == Constants.AuditLogEntryKinds.ProjectExport)
            {
                containingFolderPath = ((ExportResult)archiveAuditLogEntry.Result).Path;
            }
            else if (archiveAuditLogEntry.AuditLogEntryKind == Constants.AuditLogEntryKinds.ProjectReporting)
            {
                containingFolderPath = ((ReportResult)archiveAuditLogEntry.Result).Path;
            }
            else
            {
                containingFolderPath = null;
            }

            // A folder deleted or moved since the entry was logged is skipped without notice
            // rather than opened.
            if (containingFolderPath == null || !Directory.Exists(containingFolderPath))
            {
                return;
            }

            Clerk.OpenContainingFolder(containingFolderPath);
        }

        private static void RegisterVariousCommands()
        {
            DelegateCommand.CreateAndRegister(Properties.Resources.OPEN_CONTAINING_FOLDER, OpenContainingFolder);
            DelegateCommand.CreateAndRegister(Properties.Resources.OPEN, OpenAuditLogEntryFile);
            DelegateCommand.CreateAndRegister(Properties.Resources.SAVE_REPORT_AS, SaveReportAs);
            ProjectCommandEnforcer.CreateAndRegister(Properties.Resources.COPY_COORDINATE_SYSTEM_TO_GLOBAL_CATALOG,
                CopyCoordinateSystemToGlobalCatalog,
                CanCopyCoordinateSystemToGlobalCatalog,
                SecureCommandParameterHelper.TryGetAllSecureCommandParameters,
                p => p != null && SecureCommandParameterHelper.GetConnectedGloballySecuredParameters(p).Any());
            ProjectCommandEnforcer.CreateAndRegister(Properties.Resources.MASTER_COORDINATE_SYSTEM, SetMasterCoordinateSystem, CanSetMasterCoordinateSystem);
            ProjectCommandEnforcer.CreateAndRegister(Properties.Resources.CREATETIMESERIESPOINT, CreateTimeSeriesPoint, CanCreateTimeSeriesPoint);
            ProjectCommandEnforcer.CreateAndRegister(Properties.Resources.EDITTIMESERIESPOINT, EditTimeSeriesPoint, CanEditTimeSeriesPoint);
        }

        /// <summary>
        /// Makes the given transformation set the project's master coordinate system. It needs a
        /// writable, non-master set and a project perspective with a loaded project; any other
        /// input is ignored.
        /// </summary>
        private static void SetMasterCoordinateSystem(object obj)
        {
            if (obj is not Pair<ITransformationSet, IDocumentContext> dataObject)
            {
                return;
            }

            var transformationSet = dataObject.First;
            if (transformationSet == null)
            {
                return;
            }

            var documentContext = dataObject.Second;
            if (documentContext == null)
            {
                return;
            }

            if (documentContext.Perspective is not ProjectPerspective)
            {
                return;
            }

            if (documentContext.Project == null)
            {
                return;
            }

            if (transformationSet.IsReadOnly)
            {
                return;
            }

            // A set that is already master is left alone, so no operation is recorded for a change
            // that changes nothing.
            if (transformationSet.IsMaster())
            {
                return;
            }

            // The busy ticket is disposed after Execute, even when it throws, so the perspective
            // never stays marked busy.
            using (documentContext.Perspective.BeginBusyTicket(Properties.Resources.MASTER_COORDINATE_SYSTEM))
            {
                // The change runs as an operation on the project document rather than as a direct
                // assignment.
                OperationManager.Execute(documentContext.Project.Document, new SetMasterCoordinateSystemOperation(transformationSet));
            }
        }


        /// <summary>
        /// A missing parameter or document context gives a null perspective, which
        /// IsProjectPerspective is handed as it is.
        /// </summary>
        private static bool CanOpenProjectCoordinatesTool(object arg)
        {
            var perspective = (arg as GenericCommandParameters)?.GetDocumentContextOrFirstFromPerspective()?.Perspective;
            return perspective.IsProjectPerspective();
        }

        private static void OpenProjectCoordinatesTool(object obj)
        {
            // Toggles the pane: a visible pane is hidden and a hidden one is shown. The last
            // argument is true for both showing and hiding.
            DockPaneManagerProvider.Instance.SetPaneVisibility(ProjectCoordinatesTool.ToolName, DockPaneManagerProvider.Instance.IsVisible(ProjectCoordinatesTool.ToolName) == false, true);
        }

        private static void RegisterToolsCommands()
        {
            DelegateCommand.CreateAndRegister(Properties.Resources.CH_CODETABLE_CONTEXTUAL, SelectItem);

            ProjectCommandEnforcer.CreateAndRegister(Properties.Resources.MENU_COPY_FROM_CAD, OpenCopyFromCADCopySettings);
            ProjectCommandEnforcer.CreateAndRegister(Properties.Resources.CH_PROJECT_COORDINATE_SYSTEMS, OpenProjectCoordinatesTool, CanOpenProjectCoordinatesTool);
        }

        private static void OpenCopyFromCADCopySettings(object obj)
        {
            // Same toggle as the project coordinates pane, keyed by CopySettingsToolName.
            DockPaneManagerProvider.Instance.SetPaneVisibility(CopySettingsToolName, DockPaneManagerProvider.Instance.IsVisible(CopySettingsToolName) == false, true);
        }


        /// <summary>
        /// Selects an item in a document. The item must be non-null and the context must be a
        /// concrete DocumentContext whose selection manager is an IViewModelSelectionManager.
        /// </summary>
        private static void SelectItem(object obj)
        {
            if (!(obj is Pair<object, IDocumentContext> dataObject) || dataObject.First == null || dataObject.Second == null)
            {
                return;
            }

            var documentContext = dataObject.Second as DocumentContext.DocumentContext;
            if (documentContext == null)
            {
                return;
            }

            // This is a hard cast: a selection manager of any other type throws rather than
            // returning.
            var selectionManager = (IViewModelSelectionManager)dataObject.Second.SelectionManager;
            if (selectionManager == null)
            {
                return;
            }

            var item = dataObject.First;
            SelectedItem selectedItem = null;

            if (item is IObjectReference)
            {
                selectedItem = new SelectedItem(item);
            }
            else if (item is IDomainObjectContainer container)
            {
                if (container.Entity != null)
                {
                    selectedItem = new SelectedItem((object)container.Entity);
                }
                else if (container.Provider != null && container.ERef != null)
                {
                    selectedItem = new SelectedItem(new ObjectProvider<IMetadataProvider>((Identifyable)container.Provider, (IObjectReference)container.ERef));
                }
                else if (container.ERef != null)
                {
                    selectedItem = new SelectedItem((object)container.ERef);
                }
                else if (container.Item != null)
                {
                    selectedItem = new SelectedItem(container.Item);
                }

                // The selection extension is copied only when a selection was built.
                if (selectedItem != null && container is ISelectionExtensionProvider extensionProvider)
                {
                    selectedItem.Extension = extensionProvider.SelectionExtension;
                }
            }
            else
            {
                // Any other non-null object is selected as it is.
                selectedItem = new SelectedItem(item);
            }

            if (selectedItem == null)
            {
                return;
            }

            // The document's pane is shown before selecting, so the selection lands in a visible
            // pane.
            DockPaneManagerProvider.Instance.SetPaneVisibility(documentContext.Name, true, true);
            selectionManager.Select(null, selectedItem);
        }
    }

    partial class Assembly
    {
        private static bool CanOpenCodeReport(object arg)
        {
            // The cast is unchecked, so any other argument type throws; a null argument gets as
            // far as TryGetPerspective.
            var parameter = (CodeTablesReportParameters)arg;

            if (!parameter.TryGetPerspective(out IPerspective _))
            {
                return false;
            }

            // True only when some property code table has a PropertyItem descriptor marked
            // HasReport.
            return parameter.CodeTables().Any(codeTable => codeTable is PropertyCodeTable &&
                                                           codeTable.Descriptor is PropertyItem &&
                                                           ((PropertyItem)codeTable.Descriptor).HasReport);
        }
    }

    partial class Assembly
    {
        private static bool CanOpenCodeTableReport(object arg)
        {
            var parameter = (CodeTablesReportParameters)arg;

            IPerspective perspective;
            if (!parameter.TryGetPerspective(out perspective))
            {
                return false;
            }

            // Any survey-note code table is enough; unlike CanOpenCodeReport, no report flag is
            // checked.
            return parameter.CodeTables().Any(codeTable => codeTable is SurveyNoteCodeTable);
        }
    }
}
