using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.Properties;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.ViewModels;
using Microsoft.VisualBasic.FileIO;
using NLog;
using ToolsResources = Alrinor.Sprout.Windows.Components.Tools.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public class TelematicsExportNodeViewModel : Screen,
        ISpecialExportDestination,
        INotifyPropertyChanged
    {
        protected static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly List<Design> designs = new List<Design>();
        private readonly string instancePath;
        private readonly string outfolder;
        private readonly List<NodeViewModel> selectedNodeViewModels = new List<NodeViewModel>();
        private readonly ITelematicsService telematicsService;

        private string busyContent;
        private bool isBusy;

        private readonly NodeViewModel rootUnitsTree =
            new NodeViewModel<BaseViewModel>(new BaseViewModel("Telematics"));

        public TelematicsExportNodeViewModel(ITelematicsService telematicsService)
        {
            this.telematicsService = telematicsService;
            this.instancePath = Path.Combine(Product.Folders.UserDocumentAlrinorRootPath, "Telematics", "Desktop");

            this.outfolder = Path.Combine(Product.Folders.UserDocumentAlrinorRootPath, "Telematics", "local");
        }

        public string BusyContent
        {
            get
            {
                return this.busyContent;
            }

            set
            {
                if (string.Equals(this.busyContent, value))
                {
                    return;
                }

                this.busyContent = value;
                this.NotifyOfPropertyChange("BusyContent");
            }
        }

        public bool CanCreateArchive => true;

        public bool CanExport
        {
            get
            {
                return this.IsConnected;
            }
        }

        public string ExclusiveExporterDisplayName => string.Empty;

        public bool HasExclusiveExporter => false;

        public bool IsBusy
        {
            get
            {
                return this.isBusy;
            }
            set
            {
                if (this.isBusy == value)
                {
                    return;
                }

                this.isBusy = value;
                this.NotifyOfPropertyChange("IsBusy");

                if (!this.isBusy)
                {
                    // The field is cleared directly, so no change notification is raised for
                    // BusyContent when busy ends.
                    this.busyContent = string.Empty;
                }
            }
        }

        public bool IsConnected
        {
            get
            {
                // Exporting needs both a signed-in user and an active project; NotConnectedText
                // tells the user which of the two is missing.
                return telematicsService.CurrentUser != null && this.SelectedProject != null;
            }
        }

        public string NotConnectedText
        {
            get
            {
                return this.telematicsService.CurrentUser == null
                    ? Resources.Telematics_NotConnectedText
                    : Resources.Telematics_NoProjectSelected;
            }
        }

#if OTHER_DOMAIN_VERSION
        public string PreferredExporter => DataExport.DataExportId;
#else
        public string PreferredExporter => string.Empty;
#endif

        public string ProgressText => Resources.Telematics_ExportProgress;

        public NodeViewModel RootUnitsTree => this.rootUnitsTree;

        public Project SelectedProject => this.telematicsService.ActiveProject;

        public bool CanCreateSubDirectory(string directoryName)
        {
            return true;
        }

        public void Cleanup()
        {
            try
            {
                // Deletes the temporary export folder recursively; a failure is only logged so
                // cleanup never aborts the caller.
                if (Directory.Exists(this.instancePath)) Directory.Delete(this.instancePath, true);
            }
            catch (Exception exception)
            {
                Logger.Warn(exception);
            }
        }

        public void Export(IDataExport exporter, string fileName, string folder, DataContext context, out ExportResult result, out object exportObject)
        {
            if (exporter == null)
            {
                throw new ArgumentNullException("exporter");
            }

            // Georeferenced image output is forced to WGS84 whatever the user chose for this
            // destination.
            if (context.Options is GeoreferencedImageExportOptions options)
            {
                options.CRS = CoordinateReferenceSystem.WGS84;
            }

            // This destination writes no export audit entry of its own.
            context.CreateExportAuditLogEntry = false;

            result = exporter.ExportCatalog(fileName, folder, context);
            exportObject = null;
        }

        public string GetExportPath()
        {
            return this.instancePath;
        }

        public void OnExportCompleted(object exportObject, IProgress<int> progress, ExportResult exportResult)
        {
            // Gathers every unit under the selected nodes, including units reached through a
            // selected type group; Distinct keeps a unit that is selected both directly and
            // through its group from adding its equipment twice.
            var equipment = this.selectedNodeViewModels
                .SelectMany(x => x.SelfAndDescendants())
                .OfType<NodeViewModel<BaseViewModel<Unit>>>()
                .Distinct()
                .Select(x => x.Value.Value)
                .SelectMany(x => x.Equipment)
                .ToList();

            // Each exported file becomes its own design for all chosen equipment; the calls run
            // one after another and block until each finishes, so a failing upload stops the rest
            // and no local copy is made.
            foreach(var name in Directory.GetFiles(exportResult.Path))
            {
                this.telematicsService.CreateDesignAsync(name, equipment.Select(d => d.Id), this.SelectedProject.Id, CancellationToken.None).Wait();
            }

            // When the project database already has a Telematics folder beside it, the dated copy
            // goes under its "local" subfolder; otherwise it falls back to the user documents
            // folder.
            var localDir = Path.Combine(Path.GetDirectoryName(ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetProjectDocumentContext().Catalog.Storage.LocalDatabasePath()), "Telematics");

            var dateTime = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss", System.Globalization.CultureInfo.InvariantCulture);

            string fullPath;
            if (Directory.Exists(localDir))
            {
                // if there is a local sub folder with previous exports choose this one
                var currentLocalFolder = Path.Combine(localDir, "local");
                Directory.CreateDirectory(currentLocalFolder);
                fullPath = Path.Combine(currentLocalFolder, dateTime);
            }
            else
            {
                Directory.CreateDirectory(this.outfolder);
                fullPath = Path.Combine(this.outfolder, dateTime);
            }

            // Copies the whole temporary export folder into a folder named after the current local
            // time, to the second, so each export keeps its own dated copy unless two land in the
            // same second.
            FileSystem.CopyDirectory(this.instancePath, fullPath);

            // The exporter may nest its files in subfolders, so the result path is pointed at the
            // first subfolder that holds files instead of the dated root.
            var dirInfo = new DirectoryInfo(fullPath).GetFirstSubDirectoryWithFiles();

            exportResult.SetPath(dirInfo.FullName);
            if (exportResult.AggregatedExportResults != null)
            {
                foreach (var aggResult in exportResult?.AggregatedExportResults)
                    aggResult.SetPath(dirInfo.FullName);
            }

            // The returned task is not awaited, so the export completes without waiting for this
            // notification.
            this.telematicsService.NotifyNewDesignsCreated();
        }

        public void OnSelectionChanged(RoutedEventArgs args)
        {
            if (args is System.Windows.Controls.SelectionChangedEventArgs selectionChangedEventArgs)
            {
                // Removals are applied before additions so a node that appears in both lists stays
                // selected.
                selectionChangedEventArgs.RemovedItems
                    .OfType<NodeViewModel>()
                    .ForEach(removed => this.selectedNodeViewModels.Remove(removed));

                selectedNodeViewModels.AddRange(selectionChangedEventArgs.AddedItems.OfType<NodeViewModel>());
            }
        }

        protected override async void OnActivate()
        {
            base.OnActivate();

            // Without a signed-in user nothing is loaded and the tree keeps whatever it held
            // before.
            if (this.telematicsService.CurrentUser == null)
            {
                return;
            }

            await this.LoadDataAsync();
        }

        protected override void OnDeactivate(bool close)
        {
            if (close)
            {
                // The tree is only cleared when the screen closes, so switching away and back
                // keeps it.
                this.RootUnitsTree.Children.Clear(true, true);
            }
        }

        private NodeViewModel<BaseViewModel<Unit>> CreateUnitNode(Unit unit)
        {
            var node = new NodeViewModel<BaseViewModel<Unit>>(
                new BaseViewModel<Unit>(unit, unit.Name, unit.Name, string.Empty));
            node.Children.AddRange(this.GetUnitChildren(unit));
            return node;
        }

        private IEnumerable<NodeViewModel<BaseViewModel<Design>>> GetUnitChildren(Unit unit)
        {
            // A design belongs under a unit when any of its permissions matches the id of any of
            // that unit's equipment; one design can therefore appear under several units.
            var designs = this.designs.Where(x => x.Permissions.Any(permission => unit.Equipment.Select(d => d.Id).Contains(permission)));

            return designs?.Select(design =>
                new NodeViewModel<BaseViewModel<Design>>(new BaseViewModel<Design>(design, design.Name, design.Name, string.Empty)));
        }

        // load the designs, then the units with their child designs
        private async Task LoadDataAsync()
        {
            if (telematicsService.CurrentUser == null)
            {
                return;
            }

            if (telematicsService.ActiveProject == null)
            {
                return;
            }

            try
            {
                this.IsBusy = true;
                this.BusyContent = ToolsResources.Telematics_Loading;

                // Designs must be loaded before units, because each unit node takes its child
                // designs from this list while it is built.
                await this.LoadDesignsAsync();
                await this.LoadUnitsAsync();
            }
            catch (TelematicsException exception)
            {
                Logger.Error(exception);
                TaskDialog.ShowError(exception.Message);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                TaskDialog.ShowError(ToolsResources.Telematics_Error_Unexpected);
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        private async Task LoadDesignsAsync()
        {
            this.designs.Clear();
            if (this.SelectedProject != null)
            {
                // The service is asked for list 1 of the project's data.
                this.designs.AddRange(await this.telematicsService.GetDataListAsync(this.SelectedProject.Id, 1, CancellationToken.None));
            }
        }

        private async Task LoadUnitsAsync()
        {
            // Clears the previous children before refilling, so reloading does not duplicate type
            // groups.
            this.RootUnitsTree.Children.Clear(true, false);
            if (this.SelectedProject != null)
            {
                var units = await this.telematicsService.GetUnitListAsync(this.SelectedProject.Id, CancellationToken.None);
                // Units are grouped by type, and each type becomes a top-level node that holds its
                // units.
                using (var parentDict = units.GroupBy(x => x.Type).GetEnumerator())
                {
                    while (parentDict.MoveNext())
                    {
                        var child = new NodeViewModel<BaseViewModel>(new BaseViewModel(parentDict.Current.Key));
                        child.Children.AddRange(parentDict.Current.Select(this.CreateUnitNode));
                        this.RootUnitsTree.Children.Add(child);
                    }
                }
            }
        }
    }
}
