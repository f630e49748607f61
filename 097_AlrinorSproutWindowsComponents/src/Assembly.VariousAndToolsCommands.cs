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
                // An entry that is not a report's archive entry throws here instead of being skipped.
                var result = ReportResult.FromAuditLogEntry(archive);
                var fileName = Path.Combine(result.Path, result.FileName);

                // Entries whose report file is no longer on disk are dropped, so exports and
                // reportFiles stay index-aligned and hold only files that exist.
                if (!File.Exists(fileName))
                {
                    continue;
                }

                exports.Add(ObjectReference.Create(archive));
                reportFiles.Add(fileName);
            }

            // If no listed report file exists, no dialog is shown at all.
            if (exports.Count == 0)
            {
                return;
            }

            var importExportManager = ServiceProvider.Current.GetExport<IImportExportManager>().Value;
            var options = new DataDialogOptions
            {
                DataConnectors = new List<IDataConnector> { new SaveReportAsExporter() },
                WindowHeader = Properties.Resources.SaveReportAs_DialogHeader
            };

            // The proposed export name comes from the first report still on disk, in the order the
            // entries were given, even when several reports are exported together.
            options.DefaultFileName = Path.GetFileName(reportFiles[0]);
            options.CreateExportAuditLogEntry = true;
#pragma warning disable CS0618 // Type or member is obsolete
            // The data context is the document's, while the exported references come from
            // ArchiveAuditLogEntries, the entries whose files were found.
            importExportManager.Export(DataContextFactory.FromPerspective(dataObject.DocumentContext.Perspective), exports, options);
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
                containingFolderPath = ExportResult.FromAuditLogEntry(archiveAuditLogEntry).Path;
            }
            else if (archiveAuditLogEntry.AuditLogEntryKind == Constants.AuditLogEntryKinds.ProjectReporting)
            {
                containingFolderPath = ReportResult.FromAuditLogEntry(archiveAuditLogEntry).Path;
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

            System.Diagnostics.Process.Start(containingFolderPath);
        }

        private static void RegisterVariousCommands()
        {
            DelegateCommand.CreateAndRegister(ApplicationCommandKeys.OpenContainigFolder, OpenContainingFolder);
            DelegateCommand.CreateAndRegister(ApplicationCommandKeys.OpenAuditLogEntryFile, OpenAuditLogEntryFile);
            DelegateCommand.CreateAndRegister(ApplicationCommandKeys.SaveReportAs, SaveReportAs);
            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.CopyCoordinateSystemToGlobalCatalog,
                CopyCoordinateSystemToGlobalCatalog,
                CanCopyCoordinateSystemToGlobalCatalog,
                CanCopyCoordinateSystemToGlobalCatalogAsync,
                CanCopyCoordinateSystemToGlobalCatalogIn);
            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.SetMasterCoordinateSystem, SetMasterCoordinateSystem, CanSetMasterCoordinateSystem);
            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.TimeSeriesPoint, CreateTimeSeriesPoint, CanCreateTimeSeriesPoint);
            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.EditTimeSeriesPoint, EditTimeSeriesPoint, CanEditTimeSeriesPoint);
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

            if (documentContext.Perspective == null)
            {
                return;
            }

            if (transformationSet.IsReadOnly())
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
            using (BusyManager.Instance.GetTicket(typeof(Assembly), ApplicationCommandKeys.SetMasterCoordinateSystem))
            {
                // The change runs as an operation on the project document rather than as a direct
                // assignment.
                documentContext.Catalog.History.Do(new SetMasterCoordinateSystemOperation(transformationSet));
            }
        }


        /// <summary>
        /// A missing parameter or document context gives a null perspective, which is not a
        /// project perspective.
        /// </summary>
        private static bool CanOpenProjectCoordinatesTool(object arg)
        {
            var perspective = (arg as GenericCommandParameters)?.DocumentContext?.Perspective;
            return perspective is ProjectPerspective;
        }

        private static void OpenProjectCoordinatesTool(object obj)
        {
            // Toggles the pane: a visible pane is hidden and a hidden one is shown. The last
            // argument is true for both showing and hiding.
            DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.ProjectCoordinatesPaneKey, DockPaneManagerProvider.Instance.IsVisible(DockPaneKeys.ProjectCoordinatesPaneKey) == false, true);
        }

        private static void RegisterToolsCommands()
        {
            DelegateCommand.CreateAndRegister(ApplicationCommandKeys.SelectItem, SelectItem);

            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.OpenCopyFromCADCopySettings, OpenCopyFromCADCopySettings);
            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.OpenProjectCoordinatesTool, OpenProjectCoordinatesTool, CanOpenProjectCoordinatesTool);
        }

        private static void OpenCopyFromCADCopySettings(object obj)
        {
            // Same toggle as the project coordinates pane, keyed by CopySettingsToolName.
            DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.CopyFromCadSettingsKey, DockPaneManagerProvider.Instance.IsVisible(DockPaneKeys.CopyFromCadSettingsKey) == false, true);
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
                else if (container.Root != null && container.ERef != null)
                {
                    selectedItem = new SelectedItem(new ObjectProvider<IMetadataProvider>((Identifyable)container.Root, (IObjectReference)container.ERef));
                }
                else if (container.ERef != null)
                {
                    selectedItem = new SelectedItem((object)container.ERef);
                }
                else if (container.DomainObject != null)
                {
                    selectedItem = new SelectedItem(container.DomainObject);
                }

                // The selection extension is copied only when a selection was built.
                if (selectedItem != null && container is ISelectionExtensionProvider extensionProvider)
                {
                    selectedItem.SelectionExtension = extensionProvider.GetSelectionExtension();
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
            DockPaneManagerProvider.Instance.SetPaneVisibility(documentContext.PropertyGridPaneKey, true, true);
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
#if OTHER_DOMAIN_VERSION
            return parameter.CodeTables().Any(codeTable => codeTable is PropertyCodeTable &&
                                                           codeTable.Descriptor is PropertyItem &&
                                                           ((PropertyItem)codeTable.Descriptor).HasReport);
#else
            return parameter.CodeTables().Any();
#endif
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
#if OTHER_DOMAIN_VERSION
            return parameter.CodeTables().Any(codeTable => codeTable is SurveyNoteCodeTable);
#else
            return parameter.CodeTables().Any();
#endif
        }
    }
}
