using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;
using Alrinor.Sprout.Windows.Components.Tools.AuditLog.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.BimManager;
using Alrinor.Sprout.Windows.Components.Tools.BimManager.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.CodeManager;
using Alrinor.Sprout.Windows.Components.Tools.CoordinateConversion.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager;
using Alrinor.Sprout.Windows.Components.Tools.GNSSManager;
using Alrinor.Sprout.Windows.Components.Tools.LayerManager;
using Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels;
using Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels.DataSourceItems;
using Alrinor.Sprout.Windows.ViewModels;
using Caliburn.Micro;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;
using WpfFactAttribute = Alrinor.Sprout.Windows.Components.Tests.WpfFactAttribute;

namespace Alrinor.Sprout.Windows.Components.Tools.Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// The rename tool's search-and-replace tab previews the new id of each point of the tool's data source as it
        /// replaces every match of the old text.
        /// </summary>
        [Fact]
        public void RenameTool_SearchAndReplace_PreviewsTheNewPointId()
        {
            using (var workspace = new TempWorkspace())
            {
                var point = workspace.Point("ST_1", 100, 200, 10);
                var item = new AbstractPointDataSourceItem(new DomainItemViewModelContext(workspace.Document), point);
                RenameToolTabViewModel.DataSource.Data.Clear();
                RenameToolTabViewModel.DataSource.Data.Add(item);
                var tab = new SearchAndReplaceTabViewModel { OldString = "_" };

                tab.NewString = "-";

                Assert.Equal("ST-1", item.RenamedValue);
            }
        }

        /// <summary>
        /// The code manager writes a code table to a code table file, and its importer merges the file's code groups and
        /// codes into another table.
        /// </summary>
        [Fact]
        public void CodeManager_ExportedCodeTable_ImportsIntoAnotherTable()
        {
            using (var workspace = new TempWorkspace())
            {
                var table = new CodeTable { Name = "Survey" };
                var group = new CodeGroup("Trees");
                group.Codes.Add(new Code("Oak"));
                table.CodeGroups.Add(group);
                var file = Path.Combine(Alrinor.Sprout.Workspace.WorkspaceConfiguration.DefaultDataPath, "Survey" + InfinityCodeTableFile.Default.Extension);

                InfinityCodeTableFile.Default.Export(file, table);
                var target = new CodeTable { Name = "Target" };
                new InfinityCodeTableFileImporter().ImportCodeTable(file, target, null);

                Assert.Equal("Oak", target.CodeGroups.Single(g => g.Name == "Trees").Codes.Single().Name);
            }
        }

        /// <summary>
        /// The project code manager opens nothing for a project without code tables: it logs that and returns.
        /// </summary>
        [Fact]
        public void CodeManager_ProjectWithoutCodeTables_OpensNothing()
        {
            using (var workspace = new TempWorkspace())
            {
                Assert.Null(Record.Exception(() => CodeManagerComponent.ShowProjectCodeManager(workspace.Document)));
            }
        }

        /// <summary>
        /// The GNSS manager copies an antenna only into a project that holds no equal antenna (same IGS name, serial
        /// number and calibrations).
        /// </summary>
        [Fact]
        public void GnssManager_AntennaAlreadyInTheProject_CannotBeCopied()
        {
            using (var workspace = new TempWorkspace())
            {
                workspace.Put(new GNSSAntenna("TRM59800.00"));
                for (int i = 0; i < 100 && !workspace.Project.QueryCache.GNSSAntennas.Any(); i++)
                {
                    Thread.Sleep(100);
                }

                Assert.False(GNSSDataManager.CanCopy(new GNSSAntenna("TRM59800.00"), workspace.Project));
                Assert.True(GNSSDataManager.CanCopy(new GNSSAntenna("LEIAR25.R4"), workspace.Project));
            }
        }

        /// <summary>
        /// The coordinate system manager copies a coordinate system into a project that has no master one as its master;
        /// the copied system can then not be copied again.
        /// </summary>
        [Fact]
        public void CoordinateSystemManager_CopiesACoordinateSystemIntoTheProjectAsItsMaster()
        {
            using (var workspace = new TempWorkspace())
            {
                var local = new TransformationSet { Name = "Local" };

                CoordinateSystemDataManager.CopyCoordinateSystems(new List<ITransformationSet> { local }, workspace.Project, workspace.Project, null);

                // The history runs the copy in the background and the project's cache follows it.
                for (int i = 0; i < 100 && !workspace.Project.QueryCache.TransformationSets.Any(); i++)
                {
                    Thread.Sleep(100);
                }
                var copied = workspace.Project.QueryCache.TransformationSets.Single();
                Assert.Equal("Local", copied.Name);
                Assert.True(copied.IsMaster());
                Assert.False(CoordinateSystemDataManager.CanCopy(local, workspace.Project));
            }
        }

        /// <summary>
        /// The GNSS manager's antenna export writes its file under the name its result reports, with the extension added.
        /// </summary>
        [Fact]
        public void GnssManager_AntennaExport_WritesTheReportedFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var result = new PredefinedGNSSAntennaExporter().ExportGNSSAntenna("Antennas", folder, null, new IGNSSAntenna[] { new GNSSAntenna("LEIAR25.R4") });

                Assert.Null(result.Exception);
                Assert.True(File.Exists(Path.Combine(folder, result.FileName)));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The audit log, once open, lists each operation done in the project.
        /// </summary>
        [WpfFact]
        public void AuditLog_ListsTheOperationDoneInTheProject()
        {
            using (var workspace = new TempWorkspace())
            {
                var auditLog = new AuditLogViewModel();
                ((IActivate)auditLog).Activate();
                int before = auditLog.AuditLogEntries.Children.Count;

                workspace.Project.Catalog.History.DoSync(Operation.Factory.NewCreateOperation(new AbstractPoint("P9")));

                for (int i = 0; i < 50 && auditLog.AuditLogEntries.Children.Count == before; i++)
                {
                    Thread.Sleep(100);
                }
                Assert.Equal(before + 1, auditLog.AuditLogEntries.Children.Count);
            }
        }

        /// <summary>
        /// The ASCII template editors save a template to a template file headed by their own marker, so a template file
        /// saved by the export template editor is refused by the import template editor.
        /// </summary>
        [Fact]
        public void AsciiTemplateEditors_ImportEditorRefusesAnExportTemplateFile()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                var exportEditor = AsciiExportTemplateEditor.Instance;
                exportEditor.ExportTemplateToFile(new AsciiExportTemplate { Name = "Points" }, file);

                var bytes = File.ReadAllBytes(file);
                Assert.Equal(exportEditor.TemplateFileMarker.Concat(exportEditor.TemplateFileVersionMarker), bytes.Take(19));
                Assert.True(bytes.Length > 64);
                Assert.Equal(ImportTemplateResult.InvalidFileFormat, AsciiImportTemplateEditor.Instance.ImportTemplateFromFile(file, null, null, null, out var name));
                Assert.Null(name);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The coordinate conversion window lists the project's points as sources; adding them all moves them to the
        /// targets and turns the sources off, and removing them all turns the sources on again.
        /// </summary>
        [WpfFact]
        public void CoordinateConversion_AddAndRemoveAllPoints_TogglesTheSources()
        {
            using (var workspace = new TempWorkspace())
            {
                var point = workspace.Point("P1", 100, 200, 10);
                var window = new CoordinateConversionWindowViewModel(new CoordinateConversionParameters(workspace.Document, new[] { point }));
                ((IActivate)window).Activate();
                var source = window.SourcePointsNode.Children.Single();

                window.AddPoints();

                Assert.False(source.IsEnabled);
                Assert.Same(point, ((NodeViewModel<CoordinateConversionItemViewModel>)window.TargetPointsNode.Children.Single()).Value.TechnicalPoint);

                window.RemovePoints();

                Assert.True(source.IsEnabled);
                Assert.Empty(window.TargetPointsNode.Children);
            }
        }

        /// <summary>
        /// The coordinate conversion turns a source list off once all its points are off, and turning one point on again
        /// turns the list on while the other point stays off.
        /// </summary>
        [Fact]
        public void CoordinateConversion_EnablingOnePoint_LeavesTheOtherPointOff()
        {
            var list = new NodeViewModel<Alrinor.Sprout.ComponentModel.ViewModels.IBaseViewModel>("list", new Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel("list"));
            var first = new NodeViewModel<Alrinor.Sprout.ComponentModel.ViewModels.IBaseViewModel>("P1", new Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel("P1"));
            var second = new NodeViewModel<Alrinor.Sprout.ComponentModel.ViewModels.IBaseViewModel>("P2", new Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel("P2"));
            list.Children.Add(first);
            list.Children.Add(second);

            CoordinateConversionItemMediator.Disable(first);
            CoordinateConversionItemMediator.Disable(second);
            Assert.False(list.IsEnabled);

            CoordinateConversionItemMediator.Enable(first);

            Assert.True(list.IsEnabled);
            Assert.True(first.IsEnabled);
            Assert.False(second.IsEnabled);
        }

        /// <summary>
        /// The layer manager saves a renamed layer of the project as its tab queues it, and then holds no pending change.
        /// </summary>
        [Fact]
        public void LayerManager_SavesARenamedLayerIntoTheProject()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new LayerManagerContext(workspace.Document);
                var layer = new LayerManager.ViewModels.LayerGridViewModel(context.DomainItemViewModelContext, workspace.Put(new Layer { Name = "Trees", LayerKind = LayerKind.Annotation }));
                context.RegisterLayer(layer);

                layer.LayerName = "Shrubs";
                context.ModifiedLayerGridViewModels[layer.Id] = layer;
                // The history saves the layer in the background; its own handlers of the scheduler's success (which write
                // the project) run before this later one.
                using (var saved = new ManualResetEventSlim())
                {
                    EventHandler<Alrinor.Sprout.Operations.Contracts.OperationSucceededEventArgs> done = (sender, e) => saved.Set();
                    Operation.Scheduler.OperationSucceeded += done;
                    context.SaveModelChanges();
                    Assert.True(saved.Wait(TimeSpan.FromSeconds(30)));
                    Operation.Scheduler.OperationSucceeded -= done;
                }

                Assert.Empty(context.ModifiedLayerGridViewModels);
                using (var unit = workspace.Project.Catalog.BeginRead())
                {
                    Assert.Equal("Shrubs", unit.Get<Layer>().Single().Name);
                }
            }
        }

        /// <summary>
        /// The layer manager shows a project layer that has no style without cloning it or giving it a style.
        /// </summary>
        [Fact]
        public void LayerManager_ShowsALayerWithoutStyle_WithoutChangingIt()
        {
            using (var workspace = new TempWorkspace())
            {
                var context = new LayerManagerContext(workspace.Document);
                var stored = workspace.Put(new Layer { Name = "Trees", LayerKind = LayerKind.Annotation });

                var layer = new LayerManager.ViewModels.LayerGridViewModel(context.DomainItemViewModelContext, stored);

                Assert.Same(stored, layer.Layer);
                Assert.Null(layer.Layer.Style);
            }
        }

        /// <summary>
        /// The BIM manager's structure tab lists the objects of the project's IFC models, grouped by type.
        /// </summary>
        [WpfFact]
        public void BimManager_StructureTab_ListsTheModelsObjectsByType()
        {
            using (var workspace = new TempWorkspace())
            {
                var model = new IfcModel { Name = "Hall", Objects = new List<IIfcObject> { new IfcObject { TypeId = 0, InstanceId = 7 } } };
                model.TypeNames.Add("IfcWall");
                workspace.Put(model);
                for (int i = 0; i < 100 && !workspace.Project.QueryCache.IfcModels.Any(); i++)
                {
                    Thread.Sleep(100);
                }
                var tab = new StructureTabItemViewModel(new BimManagerContext(workspace.Document));

                tab.CreateTrees();

                var objects = tab.NodeViewModel.Children.Single();
                Assert.Single(objects.Children.Single().Children);
            }
        }
    }
}
