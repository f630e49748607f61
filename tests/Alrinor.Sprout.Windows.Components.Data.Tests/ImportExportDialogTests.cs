/*
 * Drives the data import and export dialogs against a temporary workspace: formats registered as
 * exports are found by the importer and exporter lookups, export option view models create their
 * options, and a points file travels through the import dialog into the project, and the project
 * through the export dialog into a file. Each test installs a new service provider and then calls
 * Register, which exports the recording window manager, the services and the points importer. The
 * window manager keeps the dialog the import/export manager asks it to show, so the test can drive
 * that dialog directly. The formats set a ManualResetEventSlim when they run, and the tests wait
 * up to 30 seconds on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Service.Clients.Telematics;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Controls.Contracts;
using Alrinor.Sprout.Windows.Components.Tests;
using Caliburn.Micro;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Data.Tests
{
    public class ImportExportDialogTests
    {
        /// <summary>The dialogs the import/export manager shows (it keeps the first window manager it finds).</summary>
        static readonly Windows Shown = new Windows();

        /// <summary>The points format (the import dialog's importer list is made once, from the formats exported then).</summary>
        static readonly PointsImport Points = new PointsImport();

        /// <summary>A format as a module declares one: a points file read into the project it imports into.</summary>
        sealed class PointsImport : IDataImport
        {
            /// <summary>
            /// One entry per import, the project name then the file text, e.g. "Survey: P1 100.0
            /// 200.0 10.0", so a test checks both what was read and which project received it.
            /// </summary>
            internal readonly List<string> Read = new List<string>();
            /// <summary>
            /// Set at the end of Import; because Points is one shared instance, a test resets it
            /// before importing.
            /// </summary>
            internal readonly ManualResetEventSlim Done = new ManualResetEventSlim();

            public bool SupportsMultithreading => true;
            public string[] DependentFileExtensions => null;
            public int OrderIndex => 1;
            public string Name => "Points";
            public string DisplayName => "Points";
            /// <summary>
            /// This filter is what makes GetImporter match "survey.pts" and not "survey.xyz".
            /// </summary>
            public SupportedFileType[] SupportedFileTypes => new[] { new SupportedFileType("Points", "*.pts") };
            /// <summary>
            /// Reports every file as this format without opening it.
            /// </summary>
            public CheckFileResult CheckFile(string fullPath) => new CheckFileResult(this, "Points");

            public ImportResult Import(string fileName, DataContext context)
            {
                this.Read.Add(context.ProjectMetadata.Name + ": " + File.ReadAllText(fileName));
                this.Done.Set();
                return new ImportResult { HasDataImported = true };
            }
        }

        /// <summary>A format that writes the project it exports (its name) into a points file.</summary>
        sealed class PointsExport : IDataExport
        {
            internal readonly ManualResetEventSlim Done = new ManualResetEventSlim();

            public bool SupportsMultithreading => true;
            public string[] DependentFileExtensions => null;
            public int OrderIndex => 1;
            public string Name => "PointsExport";
            public string DisplayName => "Points";
            public SupportedFileType[] SupportedFileTypes => new[] { new SupportedFileType("Points", "*.pts") };
            public bool IsFixFilename => false;
            public string PredefinedFilename => null;
            public DataExportFileOverwritingDescriptor OverwritingDescriptor => null;

            public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
            {
                // A null file name falls back to "survey.pts"; only the name part is kept, so a
                // fileName of "C:\x\a.pts" with folder F writes F\a.pts.
                var path = Path.Combine(folder, Path.GetFileName(fileName ?? "survey.pts"));
                File.WriteAllText(path, context.ProjectMetadata.Name);
                this.Done.Set();
                // The result names the written file.
                return new ExportResult(new FileInfo(path)) { HasDataExported = true };
            }
        }

        /// <summary>Stands in for the shell's window manager: keeps the dialog it is asked to show.</summary>
        sealed class Windows : Alrinor.Sprout.Windows.ISproutWindowManager
        {
            /// <summary>
            /// The view model from the last ShowRadWindow call; each show overwrites it.
            /// </summary>
            internal object Dialog;

            /// <summary>
            /// Both ShowRadWindow overloads answer true, as if the user confirmed; every other show
            /// method throws, so a test fails if the manager takes another route.
            /// </summary>
            public bool? ShowRadWindow(object viewModel, Alrinor.Sprout.Windows.DialogStyle style = Alrinor.Sprout.Windows.DialogStyle.Default) { this.Dialog = viewModel; return true; }
            public bool? ShowRadWindow(object viewModel, IDictionary<string, object> settings) { this.Dialog = viewModel; return true; }
            public bool? ShowDialog(object rootModel, object context = null, Alrinor.Sprout.Windows.DialogStyle style = Alrinor.Sprout.Windows.DialogStyle.Default) => throw new NotSupportedException();
            public void ShowProgressWindow(object rootModel, object context = null) => throw new NotSupportedException();
            public bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null) => throw new NotSupportedException();
            public void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null) => throw new NotSupportedException();
            public void ShowPopup(object rootModel, object context = null, IDictionary<string, object> settings = null) => throw new NotSupportedException();
        }

        /// <summary>What the program exports beside the workspace: the window manager, the cloud services (not signed in) and the formats.</summary>
        static void Register()
        {
            // Registers on whichever provider is current, so it must run after SetProvider or
            // after the Workspace constructor, which replaces the provider.
            var services = ServiceProvider.Current;
            services.RegisterExport<Alrinor.Sprout.Windows.ISproutWindowManager>(Shown);
            services.RegisterExport<ITelematicsService>(new TelematicsService(new HttpClient()));
            // The two cloud client contracts are exported as null.
            services.RegisterExport<IBentleyWSGClient>(null);
            services.RegisterExport<IJetStreamClientFactory>(null);
            // Only the importer is exported here; the export tests hand their own PointsExport in.
            services.RegisterExport<IDataImport>(Points);
        }

        /// <summary>The catalog the export options are saved in, as the shell's domain module adds it.</summary>
        static void AddPredefinedCatalog() => Alrinor.Sprout.Workspace.Session.SessionManager.Instance.ActiveSession.AddGlobalCatalog("predefined", "Predefined");

        static string Folder()
        {
            // A new uniquely named folder on each call, so files from one test never show up in
            // another.
            var folder = Path.Combine(Path.GetTempPath(), "data-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void The_import_dialogs_importer_lookup_finds_the_formats_the_modules_export()
        {
            // A new container and locator, so the lookup sees only the exports Register adds.
            var container = new System.ComponentModel.Composition.Hosting.CompositionContainer();
            var locator = new ServiceLocator(container);
            ServiceProvider.SetProvider(() => locator);
            Register();

            Assert.Contains(ImporterDictionary.Instance.GetImporter("survey.pts"), i => i.Name == "Points");
            Assert.DoesNotContain(ImporterDictionary.Instance.GetImporter("survey.xyz"), i => i.Name == "Points");
        }

        [Fact]
        public void A_file_that_another_program_reads_is_still_checked_for_import()
        {
            var locator = new ServiceLocator(new System.ComponentModel.Composition.Hosting.CompositionContainer());
            ServiceProvider.SetProvider(() => locator);
            Register();
            var path = Path.Combine(Folder(), "p1.pts");
            File.WriteAllText(path, "P1 100.0 200.0 10.0");

            // The file stays open for reading while its hash is computed; the hash must still come
            // back.
            using (File.OpenRead(path))
            {
                // The file list keys its import check on this hash.
                Assert.NotNull(ImportFileHashBuilder.Instance.CalculateHash(new FileInfo(path)));
            }
        }

        [Fact]
        public void The_export_dialogs_formats_are_found_once_a_session_is_open_though_they_were_asked_for_before()
        {
            var locator = new ServiceLocator(new System.ComponentModel.Composition.Hosting.CompositionContainer());
            ServiceProvider.SetProvider(() => locator);
            // With no session open, the exporter lookup throws; the later access inside the
            // workspace must then succeed, so that first failure must not stick.
            Assert.ThrowsAny<InvalidOperationException>(() => ExporterDictionary.Instance);

            using (new Alrinor.Sprout.Windows.Components.Tests.Workspace())
            {
                // Registered only after the Workspace constructor, since that constructor installs
                // a new provider.
                ServiceProvider.Current.RegisterExport<IDataExport>(new PointsExport());
                Assert.Contains(ExporterDictionary.Instance.Exports, e => e.Name == "PointsExport");
            }
        }

        [Fact]
        public void Gsi_export_options_are_created_as_soon_as_the_format_is_chosen()
        {
            using (new Alrinor.Sprout.Windows.Components.Tests.Workspace(AddPredefinedCatalog))
            {
                // Options are created without the user touching the view model; the format kind
                // must already be set.
                var options = (Alrinor.Sprout.Dom.Data.GsiExportOptions)new GsiExportOptionsViewModel().CreateOptions();
                Assert.NotEqual(Alrinor.Sprout.Dom.Data.GsiFormatKind.Undefined, options.FormatKind);
            }
        }

        [Fact]
        public void Ski_ascii_export_options_confirmed_at_once_keep_the_saved_choices()
        {
            using (new Alrinor.Sprout.Windows.Components.Tests.Workspace(AddPredefinedCatalog))
            {
                // The first view model saves Ski2Compatible as true into the predefined catalog; a
                // second, fresh view model must read that choice back.
                new SkiAsciiExportOptionsViewModel { Ski2Compatible = true }.CreateOptions();
                Assert.True(((Alrinor.Sprout.Dom.Data.SkiAsciiExportOptions)new SkiAsciiExportOptionsViewModel().CreateOptions()).Ski2Compatible);
            }
        }

        [WpfFact]
        public void A_file_is_imported_into_the_project_through_the_import_dialog()
        {
            using (var workspace = new Alrinor.Sprout.Windows.Components.Tests.Workspace())
            {
                Register();
                // Clears what an earlier test left in the shared importer.
                Points.Read.Clear();
                Points.Done.Reset();
                var folder = Folder();
                File.WriteAllText(Path.Combine(folder, "p1.pts"), "P1 100.0 200.0 10.0");

                // Shows the import dialog through the registered window manager, which captures it
                // in Shown.Dialog.
                ImportExportManager.DefaultInstance.OpenImport();
                var dialog = Assert.IsType<ImportViewModel>(Shown.Dialog);
                ((IActivate)dialog).Activate();
                // Picks the extension filter that matches the file the test wrote.
                dialog.SelectedFileExtension = dialog.SupportedExtensions.First(e => e.IsMatch("p1.pts"));
                dialog.SelectedPath = folder;
                FileViewModel file = null;
                // The file list fills in the background, so the test polls for up to 30 seconds
                // until a file row appears.
                Assert.True(SpinWait.SpinUntil(() => (file = dialog.Files.OfType<FileViewModel>().FirstOrDefault()) != null, TimeSpan.FromSeconds(30)));
                // As the file list's lazy-detail behaviour does when the row shows.
                ((ILazyDetail)file).LoadDetail(false);
                // Only after its detail has loaded is the file checked and marked supported.
                Assert.True(file.Supported);
                // Selects the row as the file grid would before an import.
                dialog.OnFileGridSelectionChanged(new object[] { file });

                dialog.ImportFile();

                // The import finishes asynchronously; Read must then hold exactly one entry, read
                // into the "Survey" project that the workspace creates.
                Assert.True(Points.Done.Wait(TimeSpan.FromSeconds(30)));
                Assert.Equal(new[] { "Survey: P1 100.0 200.0 10.0" }, Points.Read);
            }
        }

        [WpfFact]
        public void A_project_is_exported_through_the_export_dialog()
        {
            using (var workspace = new Alrinor.Sprout.Windows.Components.Tests.Workspace())
            {
                Register();
                var points = new PointsExport();
                var folder = Folder();

                // Exports from a data context built on the open project, offering only this
                // format, with "survey" as the default name and the temp folder as the target.
                ImportExportManager.DefaultInstance.Export(
                    DataContextFactory.FromProject(workspace.Project),
                    null,
                    new DataDialogOptions { DataConnectors = new List<IDataConnector> { points }, DefaultFileName = "survey", InitialDirectory = folder });
                var dialog = Assert.IsType<ExportViewModel>(Shown.Dialog);
                // Single holds because exactly one data connector was offered.
                dialog.SelectedExporter = dialog.Exporter.Single();

                dialog.ExportFile();

                Assert.True(points.Done.Wait(TimeSpan.FromSeconds(30)));
                // Exactly one .pts file must exist, and it must hold the project name.
                Assert.Equal("Survey", File.ReadAllText(Directory.GetFiles(folder, "*.pts").Single()));
            }
        }
    }
}
