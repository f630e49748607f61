namespace Alrinor.Sprout.Windows.Components.Data
{
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using global::System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Controls.Primitives;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.Components;

    /// <summary>
    /// Provides initialization and uninitialization for this assembly.
    /// </summary>
    public abstract class Assembly
    {
        /// <summary>
        /// Initializes this assembly.
        /// </summary>
        public static void Initialize()
        {
            // merge into application resources
            var resources = Application.Current?.Resources;
            // Without a running WPF application, for example when hosted outside one, the style
            // merge is skipped, but exports and commands are still registered below.
            if (resources != null)
            {
                // merge shared resources
                var sharedResourcesDictionary = new SharedResourceDictionary();
                sharedResourcesDictionary.Source = new Uri(@"/Alrinor.Sprout;component/Resources/Data.xaml", UriKind.Relative);
                Application.Current.Resources.MergedDictionaries.Add(sharedResourcesDictionary);
            }

            // Both registrations run on every call, so Initialize is meant to be called once per
            // process.
            RegisterExports();
            RegisterCommands();
        }

        /// <summary>
        /// Uninitializes this assembly.
        /// </summary>
        public static void Uninitialize()
        {
        }

        /// <summary>
        /// Predicate to tell whether there is a document open with a selection of exportable objects in it.
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private static bool CanExportSelection(object parameters)
        {
            // This returns false when the argument is not BaseCommandParameters, has no document
            // context, or its context has no selection manager. This keeps the export-selection
            // command disabled rather than throwing.
            return parameters is BaseCommandParameters p && p.DocumentContext?.SelectionManager is ISelectionManager s && SelectionUtils.HasExportableSelection(s);
        }

        /// <summary>
        /// Opens the ExportExplorerWindow.
        /// </summary>
        /// <param name="parameters"></param>
        private static void OpenExportDialog(object parameters)
        {
            // A null argument is a silent no-op. Any other argument must be an ExportParameters,
            // because both casts below throw otherwise.
            if (parameters == null)
                return;

            var documentContext = ((BaseCommandParameters)parameters).DocumentContext;
            var dataContext = DataContextFactory.FromDocumentContext(documentContext);

            var exportParameters = (ExportParameters)parameters;
            // A whole-project export passes null references, and the dialog opens without a preset
            // selection.
            if (!exportParameters.ExportSelection)
            {
                ImportExportManager.DefaultInstance.OpenExport(dataContext, null, exportParameters.SpecialDirectoryKey);
                return;
            }

            // The selection is materialized once, so the emptiness check and the dialog see the
            // same list.
            var defaultRefs = SelectionUtils.GetExtendedSelection(documentContext.SelectionManager, documentContext.QueryCache).ToList();

            // An empty extended selection opens no dialog, and the user gets no message.
            if (defaultRefs.Any())
                ImportExportManager.DefaultInstance.OpenExport(dataContext, defaultRefs, exportParameters.SpecialDirectoryKey);
        }

        /// <summary>
        /// Opens the ImportExplorerWindow
        /// </summary>
        private static void OpenImportDialog()
        {
            ImportExportManager.DefaultInstance.OpenImport();
        }

        /// <summary>
        /// Registers global commands.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is a class to register commands")]
        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "Project Commands must be lower case")]
        private static void RegisterCommands()
        {
            // register command for import
            ProjectCommandEnforcer.CreateAndRegister(ProjectCommands.ImportFile, (parameters) => OpenImportDialog());

            // register command for export project
            ProjectCommandEnforcer.CreateAndRegister(ProjectCommands.ExportProject, (parameters) => OpenExportDialog(parameters));

            // create exportProjectSelection command
            var exportSelectionCommand = ProjectCommandEnforcer.CreateAndRegister(ProjectCommands.ExportProjectSelection, (parameters) => OpenExportDialog(parameters), (parameters) => CanExportSelection(parameters));

            // refresh the exportProjectSelection command on selection change
            SelectionCommandEnforcer.RefreshOnSelectionChanged(exportSelectionCommand);
        }

        /// <summary>
        /// Registers global file import/export providers.
        /// </summary>
        private static void RegisterExports()
        {
            ServiceProvider.Current.RegisterExport<IImportExportManager>(ImportExportManager.DefaultInstance, null);

            // register worldfile preview
#if OTHER_DOMAIN_VERSION
            FilePreviewManager.Instance.AddProvider(new WorldFilePreviewProvider());
#endif

            // add the portable device special export node
            DirectoryTreeSpecialNodeFactory.Instance.Register("portable_device", (data) =>
            {
                IDocumentContext initialContext = null;
                // The portable device node prefers the open project's context. Without a project,
                // it falls back to the global predefined context, so it always gets a context.
                if (!ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.TryGetProjectDocumentContext(out initialContext))
                    initialContext = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetGlobalPredefinedDocumentContext();
                // The factory's data argument must be a PortableDeviceWrapper, or the cast throws.
                return new PortableDeviceNode(initialContext, (global::Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree.Wpd.PortableDeviceWrapper)data);
            });
        }
    }
}
